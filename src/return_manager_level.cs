/*
 * Handles the Escape key during a level. Escape opens the pause menu, or leaves the level if the
 * pause menu is already open. Escape does nothing once the character is destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class return_manager_level : MonoBehaviour {

    public GameObject pause;
    private pausetest pause_script;

    void Start()
    {
        pause_script = pause.GetComponent<pausetest>();
    }


	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape) && !game_manager.char_is_destroy)
        {
            // Pausing is blocked while the final vacuum is active. The "final_vacuum" object must
            // exist, or this lookup throws.
            if (!pause_script.canvas.activeSelf && !GameObject.Find("final_vacuum").GetComponent<vacuum_char>().is_vacuum)
            {
                pause_script.pause_switch();
            }
            else if (pause_script.canvas.activeSelf)
            {
                // The time scale carries over between scenes, so the 0 set by pausing is reset
                // before loading the scene at build index 2.
                Time.timeScale = 1f;
                SceneManager.LoadScene(2);
            }
        }

    }
}
