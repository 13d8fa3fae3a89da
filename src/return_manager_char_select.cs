/*
 * Handles the Escape key on the character selection screen. If either unlock panel is open, Escape
 * closes both and shows the switch panel; if neither is open, it loads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class return_manager_char_select : MonoBehaviour {

    public GameObject unlock_char;
    public GameObject unlock_fly;
    public GameObject swithc_fly_char;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (unlock_char.activeSelf || unlock_fly.activeSelf)
            {
                unlock_char.SetActive(false);
                unlock_fly.SetActive(false);
                swithc_fly_char.SetActive(true);
            }
            else if (!unlock_char.activeSelf && !unlock_fly.activeSelf)
            {
                SceneManager.LoadScene(1);
            }
        }
    }
}
