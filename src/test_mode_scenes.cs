/*
 * Copies the red, green and blue bytes (0–255) of two inspector colors into float fields on Start
 * and again every frame, so color edits made during play show up in the fields; alpha is not
 * copied.
 */
using UnityEngine;
using UnityEngine.UI;

public class test_mode_scenes : MonoBehaviour {

    public bool testmode;
    public Color32 color_background;
    public float r_ground, g_ground, b_ground;

    public Color32 color_enemy;
    public float r_enemy, g_enemy, b_enemy;

    void Start()
    {
        r_ground = color_background.r;
        b_ground = color_background.b;
        g_ground = color_background.g;

        r_enemy = color_enemy.r;
        b_enemy = color_enemy.b;
        g_enemy = color_enemy.g;

    }

    // Update is called once per frame
    void Update()
    {
        r_ground = color_background.r;
        b_ground = color_background.b;
        g_ground = color_background.g;

        r_enemy = color_enemy.r;
        b_enemy = color_enemy.b;
        g_enemy = color_enemy.g;
    }
}
