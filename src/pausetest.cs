/*
 * Pauses the game when pause_switch is called: both audio sources, the time scale and the pause
 * canvas. The audio sources are found by name in Awake, which replaces any values set in the
 * inspector.
 */
using UnityEngine;

public class pausetest : MonoBehaviour {

    public AudioSource music, sfx;
    public GameObject canvas, main;
   
    private void Awake()
    {
        music = GameObject.Find("Audio Source music").GetComponent<AudioSource>();
        sfx = GameObject.Find("Audio Source efx").GetComponent<AudioSource>();
    }

    private void Start()
    {
        
    }

    private void Update()
    {
       
    }

    public void pause_switch()
    {
        music.Pause();
        sfx.Pause();
        // A time scale of 0 freezes physics and scaled-time updates until something sets it back.
        Time.timeScale = 0f;
        canvas.SetActive(true);
        ads_manager_script.ads_manager_static.show_banner();
    }
    
}
