/*
 * Fills a static table of colors shared by every script in the game. Start writes 20 rows of three
 * opaque colors each. Until some instance's Start has run, every entry is the default Color32,
 * which has all four channels at zero. Each instance rewrites the same values.
 */
using UnityEngine;

public class loadallcolors : MonoBehaviour
{
    /// <summary>
    /// Indexed as [row, slot], with rows 0 to 19 and slots 0 to 2. Any index outside those ranges
    /// throws IndexOutOfRangeException. The array is allocated once per type, not once per
    /// instance, so readers see whatever the latest Start wrote.
    /// </summary>
    public static Color32[,] co = new Color32[20, 3];

    private void Start()
    {      
        //0
        co[0, 0] = new Color32(213, 0, 0, 255);
        // Every entry uses 255 alpha, so none of these colors is see-through.
        co[0, 1] = new Color32(0, 213, 60, 255);
        co[0, 2] = new Color32(84, 0, 56, 255);
        //1
        co[1, 0] = new Color32(197, 17, 98, 255);
        co[1, 1] = new Color32(0, 213, 6, 255);
        co[1, 2] = new Color32(83, 0, 0, 255);
        //2
        co[2, 0] = new Color32(170, 0, 255, 255);
        co[2, 1] = new Color32(138, 178, 0, 255);
        co[2, 2] = new Color32(42, 0, 85, 255);
        //3
        co[3, 0] = new Color32(98, 0, 234, 255);
        co[3, 1] = new Color32(255, 248, 0, 255);
        co[3, 2] = new Color32(76, 0, 81, 255);
        //4
        co[4, 0] = new Color32(48, 79, 254, 255);
        co[4, 1] = new Color32(32, 0, 255, 255);
        co[4, 2] = new Color32(10, 0, 79, 255);
        //5
        co[5, 0] = new Color32(41, 98, 255, 255);
        co[5, 1] = new Color32(234, 168, 0, 255);
        co[5, 2] = new Color32(0, 53, 83, 255);
        //6
        co[6, 0] = new Color32(0, 145, 234, 255);
        co[6, 1] = new Color32(233, 138, 7, 255);
        co[6, 2] = new Color32(0, 85, 86, 255);
        //7
        co[7, 0] = new Color32(0, 184, 212, 255);
        co[7, 1] = new Color32(190, 84, 0, 255);
        co[7, 2] = new Color32(0, 84, 48, 255);
        //8
        co[8, 0] = new Color32(0, 191, 165, 255);
        co[8, 1] = new Color32(170, 51, 0, 255);
        co[8, 2] = new Color32(0, 255, 39, 255);
        //9
        co[9, 0] = new Color32(0, 200, 83, 255);
        co[9, 1] = new Color32(200, 14, 0, 255);
        co[9, 2] = new Color32(255, 253, 0, 255);
        //10
        co[10, 0] = new Color32(100, 221, 23, 255);
        co[10, 1] = new Color32(215, 23, 221, 255);
        co[10, 2] = new Color32(255, 195, 0, 255);
        //11
        co[11, 0] = new Color32(174, 234, 0, 255);
        co[11, 1] = new Color32(162, 0, 234, 255);
        co[11, 2] = new Color32(255, 100, 0, 255);
        //12
        co[12, 0] = new Color32(255, 214, 0, 255);
        co[12, 1] = new Color32(14, 0, 255, 255);
        co[12, 2] = new Color32(0, 107, 255, 255);
        //13
        co[13, 0] = new Color32(255, 171, 0, 255);
        co[13, 1] = new Color32(25, 114, 255, 255);
        co[13, 2] = new Color32(255, 0, 100, 255);
        //14
        co[14, 0] = new Color32(255, 109, 0, 255);
        co[14, 1] = new Color32(0, 228, 255, 255);
        co[14, 2] = new Color32(105, 0, 234, 255);
        //15
        co[15, 0] = new Color32(221, 44, 0, 255);
        co[15, 1] = new Color32(0, 200, 134, 255);
        co[15, 2] = new Color32(0, 234, 186, 255);
        //16
        co[16, 0] = new Color32(234, 102, 0, 255);
        // In rows 16 to 19 the third slot repeats the first slot, so code that reads slot 2 gets
        // the same color as slot 0 for these rows.
        co[16, 1] = new Color32(0, 187, 213, 255);
        co[16, 2] = new Color32(234, 102, 0, 255);
        //17
        co[17, 0] = new Color32(235, 0, 79, 255);
        co[17, 1] = new Color32(0, 214, 20, 255);
        co[17, 2] = new Color32(235, 0, 79, 255);
        //18
        co[18, 0] = new Color32(66, 234, 0, 255);
        co[18, 1] = new Color32(213, 0, 193, 255);
        co[18, 2] = new Color32(66, 234, 0, 255);
        //19
        co[19, 0] = new Color32(154, 234, 0, 255);
        co[19, 1] = new Color32(193, 0, 255, 255);
        co[19, 2] = new Color32(154, 234, 0, 255);
    }

	/// <summary>
	/// The per-frame hook does nothing; the table is written only once, in Start.
	/// </summary>
	private void Update () {
		
	}
}
