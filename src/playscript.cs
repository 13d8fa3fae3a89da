/*
 * Resumes the game after a pause: restores the time scale and reads the volumes from the settings
 * sliders. It also hides the pause canvas and removes the banner. Music restarts only through
 * play_music.
 */
using UnityEngine;

public class playscript : MonoBehaviour {

    AudioSource music;
    AudioSource sfx;

    public GameObject canvas;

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

    public void play_switch()
    {
        Time.timeScale = 1f;
        // The volumes come from the levels_manager sliders on the "main" object, so that object
        // must exist when this runs.
        music.volume = GameObject.Find("main").GetComponent<levels_manager>().music_slider.value;
        sfx.volume = GameObject.Find("main").GetComponent<levels_manager>().efx_slider.value;
        canvas.SetActive(false);
        // Balances the show_banner call made when pausing.
        ads_manager_script.ads_manager_static.remove_banner();
    }

    public void play_music()
    {
        
        music.Play();
    }
}
