/*
 * Stores itself in a static field on Awake, and on Start copies the music and effects volumes from
 * game_manager.all_paremetres onto the two audio sources it finds by name.
 */
using UnityEngine;

public class audio_char_manager : MonoBehaviour
{
    public AudioClip[] audioclip, sfxclip;
    public static audio_char_manager audiocharmanager;

    void Awake()
    {
        audiocharmanager = this;
    }

    void Start()
    {
        GameObject.Find("Audio Source music").GetComponent<AudioSource>().volume = game_manager.all_paremetres.volume_music;
        GameObject.Find("Audio Source efx").GetComponent<AudioSource>().volume = game_manager.all_paremetres.volume_sfx;
    }

    void Update()
    {
    }
}
