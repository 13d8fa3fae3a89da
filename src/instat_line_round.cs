/*
 * Uses the same win-triggered gated spawning as the line version, but it is capped at 5 round-line
 * prefabs. Each time the gate is open, Update also activates the round_cercle child. After the win
 * is copied (0.2 s), a further 0.5 s passes, and then the win coroutine starts one extra spawn of
 * its own and activates the roundfinal child.
 */
using UnityEngine;
using System.Collections;

public class instat_line_round : MonoBehaviour {

    public GameObject prefabs_line_round;

    bool iswin;

    bool is_flashing;

    bool one_time;

   
    int nombre_line_flash;

  

   
    void Start()
    {
        nombre_line_flash = 0;

        is_flashing = true;

        one_time = false;

       iswin = false;
    
    }



    void Update()
    {
        // Learns of the win from the parent's iswin_csharp2, once.
        if (!one_time && transform.parent.GetComponent<iswin_csharp2>().iswin)
        {
            one_time = true;
            StartCoroutine(waitsecound_is_win());
        }

        if (iswin && is_flashing)
        {
            transform.FindChild("round_cercle").gameObject.SetActive(true);
            
            StartCoroutine(waitsecound_ajouter_flash());
            
        }

     
        
    }

    IEnumerator waitsecound_is_win()
    {
        yield return new WaitForSeconds(0.2f);

        one_time = true;

        iswin = transform.parent.GetComponent<iswin_csharp2>().iswin;

      
        yield return new WaitForSeconds(0.5f);




        // This spawn runs alongside the cycle Update drives, so it may come between two timed
        // spawns; the cap of 5 still limits the total.
        StartCoroutine(waitsecound_ajouter_flash());
            

        transform.FindChild("roundfinal").gameObject.SetActive(true);

    }

    IEnumerator waitsecound_ajouter_flash()
    {

        is_flashing = false;

        if (nombre_line_flash < 5)
        {


            GameObject line = Instantiate(prefabs_line_round);



            line.transform.parent = transform;

            line.transform.localPosition = new Vector2(0, line.transform.position.y);

            nombre_line_flash++;

        }

        yield return new WaitForSeconds(0.1f);

        is_flashing = true;

    }

    /// <summary>
    /// Invert Color
    /// </summary>
    public Color InvertColor(Color color)
    {
        // Alpha becomes 1; for example (1, 0, 0.25) turns into (0, 1, 0.75).
        color = new Color(1f - color.r, 1f - color.g, 1f - color.b);
        return color;
    }
}
