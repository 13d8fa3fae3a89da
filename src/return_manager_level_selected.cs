/*
 * Handles the Escape key on the level selection screen. Escape closes the how-to-play panel if it
 * is open; otherwise it loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class return_manager_level_selected : MonoBehaviour {
    public GameObject how_to_play;
	  
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (how_to_play.activeSelf)
            {
                how_to_play.SetActive(false);
            }
            else
            {
                SceneManager.LoadScene(1);
            }
        }
    }
}
