/*
 * Saves and restores checkpoints for a level, keeping them in the shared
 * game_manager.checkpoint_level list, where the newest entry is always last. Nothing here saves or
 * restores while checkpoint mode is off or the final vacuum reports is_vacuum. Awake either
 * restores the character, physics, music position, camera colour and progress bar from the newest
 * entry, or, with the mode off, drops that entry and rewinds the music. Update saves new entries
 * automatically according to the character's jump type, and des_and_active_checkpoint switches the
 * mode on or off. Each entry is a checkpoint_list snapshot.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class checkpoint_every_level : MonoBehaviour
{
    /// <summary>
    /// Found by object name in Awake before anything reads it, because every checkpoint routine
    /// here checks its is_vacuum.
    /// </summary>
    private vacuum_char final_vacum;
    public GameObject checkpoint_icon;
    public GameObject convas_checkpoint;

    public Image barline_fill;
    private levels_manager level_manager;
    private controleur char_controleur;
    [HideInInspector]
    public Sprite sprite_checkpoint;
    /// <summary>
    /// Countdown in seconds used only for jump types 1 and 4; a save of those types resets it to 1,
    /// so the next automatic save waits at least one second.
    /// </summary>
    private float time_to_checkpoint;
    [HideInInspector]
    public bool jumped_check1;

    void Awake()
    {
        final_vacum = GameObject.Find("final_vacuum").GetComponent<vacuum_char>();
        // Runs before Start assigns char_controleur, which is why the restore code looks the
        // character up by name itself.
        awake_new_checkpoint();
        jumped_check1 = false;
        time_to_checkpoint = 1;

        if (game_manager.is_checkpoint)
        {
            convas_checkpoint.SetActive(true);
        }
        else
        {
            convas_checkpoint.SetActive(false);
            // With checkpoint mode off, the newest saved entry is dropped (outside test mode) and
            // the music starts from its first sample.
            delete_checkpoint();
            GameObject.Find("Audio Source music").GetComponent<AudioSource>().timeSamples = 0;
        }

    }
    void Start()
    {

        // Thresholds go from widest to narrowest and the first match wins: a 16:9 screen (about
        // 1.78) gets y = 97. Aspects below 1.5 keep the position set in the editor.
        if (Camera.main.aspect >= 2f)
        {
            convas_checkpoint.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 145, 0);
        }
        else if (Camera.main.aspect >= 1.7f)
        {
            convas_checkpoint.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 97, 0);
        }
        else if (Camera.main.aspect >= 1.6f)
        {
            convas_checkpoint.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 50, 0);
        }
        else if (Camera.main.aspect >= 1.5f)
        {
            convas_checkpoint.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 18, 0);
        }
        level_manager = gameObject.GetComponent<levels_manager>();
        char_controleur = GameObject.Find("char").GetComponent<controleur>();

        // With saved checkpoints, Awake has already moved the music to the saved sample, so it
        // only needs Play. With none, the character's parent goes to a fixed start position and
        // the music plays from sample 0.
        if (!GameObject.Find("main").GetComponent<test_mode_scenes>().testmode && game_manager.is_checkpoint)
        {
            if (game_manager.checkpoint_level.Count > 0)
            {
                GameObject.Find("Audio Source music").GetComponent<AudioSource>().Play();
            }
            else
            {
                char_controleur.transform.parent.transform.localPosition = new Vector3(-4f, -1.1009f, 12f);

                GameObject.Find("Audio Source music").GetComponent<AudioSource>().timeSamples = 0;

                GameObject.Find("Audio Source music").GetComponent<AudioSource>().Play();
            }
        }

    }
    void Update()
    {
        update_new_checkpoint();
        if (game_manager.is_checkpoint && !final_vacum.is_vacuum)
        {
            if (GameObject.Find("checkpoint"))
            {
                GameObject.Find("checkpoint").GetComponent<Image>().sprite = sprite_checkpoint;
            }
        }
    }


    /// <summary>
    /// Toggles checkpoint mode. The first test reads the flag before it flips and the second reads
    /// it after. Turning the mode off clears all entries, resets the time scale and calls
    /// loadscene. Turning it on sets up the canvas and music, saves at once for jump types 1 and 3,
    /// and records the best progress. While is_vacuum is true, only the flag flips.
    /// </summary>
    public void des_and_active_checkpoint()
    {
        if (game_manager.is_checkpoint && !final_vacum.is_vacuum)
        {
            game_manager.checkpoint_level.Clear();
            Time.timeScale = 1;
            char_controleur.loadscene();
        }
        game_manager.is_checkpoint = !game_manager.is_checkpoint;

        if (game_manager.is_checkpoint && !final_vacum.is_vacuum)
        {
            if (GameObject.Find("checkpoint"))
            {
                GameObject.Find("checkpoint").GetComponent<Image>().sprite = sprite_checkpoint;
            }
            Time.timeScale = 1;
            if (GameObject.Find("checkpoint"))
            {
                GameObject.Find("checkpoint").transform.parent.gameObject.SetActive(false);
            }
            convas_checkpoint.SetActive(true);
            // The music source switches to sfxclip[5] and plays from its start.
            GameObject.Find("Audio Source music").GetComponent<AudioSource>().clip = audio_char_manager.audiocharmanager.sfxclip[5];

            GameObject.Find("Audio Source music").GetComponent<AudioSource>().timeSamples = 0;

            GameObject.Find("Audio Source music").GetComponent<AudioSource>().Play();

            if (char_controleur.typejump == 1 || char_controleur.typejump == 3)
            {
                create_new_checkpoint();

            }

            if (GameObject.Find("top_left"))
            {
                Destroy(GameObject.Find("top_left"));
            }
            int index_scene = SceneManager.GetActiveScene().buildIndex;




            // all_levels is indexed by build index minus 4, so the scene at build index 7 uses
            // entry 3. The stored value only grows: 0.4 stored and a 0.6 bar becomes 0.6.
            if (game_manager.all_levels[index_scene - 4].complet_level_normale < level_manager.barline.fillAmount)
            {
                game_manager.all_levels[index_scene - 4].complet_level_normale = level_manager.barline.fillAmount;
            }
        }
    }
    IEnumerator waitsecound_false_checkpoint(float secound)
    {
        yield return new WaitForSeconds(secound);
    }
    public void create_new_checkpoint()
    {
        if (game_manager.is_checkpoint && !final_vacum.is_vacuum)
        {
            AudioSource audio = GameObject.Find("Audio Source music").GetComponent<AudioSource>();

            int type_char = char_controleur.typejump;
            Transform char_transform = GameObject.Find("char").transform;
            GameObject cam = GameObject.Find("Main Camera");
            // The yaw is truncated to an int. 180 sets is_invert, 0 clears it, and any other value
            // (179.99 becomes 179) leaves it false.
            int cam_rotation = (int)cam.transform.rotation.eulerAngles.y;
            bool is_invert = false;
            if (cam_rotation == 0)
            {
                is_invert = false;
            }
            if (cam_rotation == 180)
            {
                is_invert = true;
            }
            int index_color_change = cam.transform.FindChild("changecolorload").GetComponent<change_color_cam>().index;
            // Stores the world position, the music's sample position and the bar's fill, so a
            // restore can bring back both the place and the song.
            checkpoint_list checkpoint_this = new checkpoint_list(char_transform.position, char_transform.eulerAngles, char_transform.localScale, type_char, audio.timeSamples, barline_fill.fillAmount, is_invert, index_color_change);
            int index_checkpoint = game_manager.checkpoint_level.Count;
            // Inserting at Count appends, which keeps the newest entry last, where every reader
            // here looks for it.
            game_manager.checkpoint_level.Insert(index_checkpoint, checkpoint_this);
            GameObject icon = Instantiate(checkpoint_icon);
            icon.transform.position = game_manager.checkpoint_level[game_manager.checkpoint_level.Count - 1].postion;
            // Only types 1 and 4 reset the timer, so a type 3 save made by the toggle leaves it as
            // it was.
            if (type_char == 1 || type_char == 4)
            {
                time_to_checkpoint = 1;
            }
        }
    }
    /// <summary>
    /// Physics come from typejump as it stands before the saved type is written back further down.
    /// Type 1 gets gravity 2.65, mass 4.85 and a 1.7 sprite; type 4 gets no gravity and mass 5.29;
    /// type 0 gets 6 and 2.51; type 2 gets -6 and 2.51. Any other type keeps its current physics.
    /// </summary>
    public void awake_new_checkpoint()
    {
        if (game_manager.is_checkpoint && !final_vacum.is_vacuum)
        {

            if (GameObject.Find("char").GetComponent<controleur>().typejump == 1)
            {
                GameObject.Find("char").GetComponent<controleur>().reg.gravityScale = 2.65f;
                GameObject.Find("char").GetComponent<controleur>().reg.mass = 4.85f;
                GameObject.Find("char").transform.FindChild("sprite").transform.localScale = new Vector3(1.7f, 1.7f, 1);
            }
            else if (GameObject.Find("char").GetComponent<controleur>().typejump == 4)
            {
                GameObject.Find("char").GetComponent<controleur>().reg.gravityScale = 0;
                GameObject.Find("char").GetComponent<controleur>().reg.mass = 5.29f;
                GameObject.Find("char").transform.FindChild("sprite").transform.localScale = new Vector3(1.7f, 1.7f, 1);
            }
            else if (GameObject.Find("char").GetComponent<controleur>().typejump == 0)
            {
                GameObject.Find("char").GetComponent<controleur>().reg.gravityScale = 6;
                GameObject.Find("char").GetComponent<controleur>().reg.mass = 2.51f;
                GameObject.Find("char").transform.FindChild("sprite").transform.localScale = new Vector3(1, 1, 1);
            }
            else if (GameObject.Find("char").GetComponent<controleur>().typejump == 2)
            {
                GameObject.Find("char").GetComponent<controleur>().reg.gravityScale = -6;
                GameObject.Find("char").GetComponent<controleur>().reg.mass = 2.51f;
                GameObject.Find("char").transform.FindChild("sprite").transform.localScale = new Vector3(1, 1, 1);
            }

            if (game_manager.checkpoint_level.Count > 0)
            {
                // Both transforms are zeroed first, then the saved world position goes onto the
                // parent with the character at local zero, so the parent carries the whole offset.
                GameObject.Find("char").transform.parent.position = Vector3.zero;
                GameObject.Find("char").transform.position = Vector3.zero;
                checkpoint_list checkpoint_this = game_manager.checkpoint_level[game_manager.checkpoint_level.Count - 1];
                GameObject.Find("Audio Source music").GetComponent<AudioSource>().timeSamples = checkpoint_this.checkpoint_secound_music;
                // Quaternion is a struct, so the copy is edited through eulerAngles and then
                // assigned back.
                Quaternion char_rotation = GameObject.Find("char").transform.rotation;
                char_rotation.eulerAngles = checkpoint_this.rotation;
                GameObject.Find("char").transform.parent.position = checkpoint_this.postion;
                GameObject.Find("char").transform.localPosition = Vector3.zero;
                GameObject.Find("char").transform.rotation = char_rotation;
                GameObject.Find("char").GetComponent<controleur>().typejump = checkpoint_this.type_char;
                GameObject.Find("char").transform.localScale = checkpoint_this.scale;
                change_color_cam color_cam = GameObject.Find("Main Camera").transform.FindChild("changecolorload").GetComponent<change_color_cam>();
                if (game_manager.checkpoint_level.Count >= 1)
                {
                    color_cam.index = checkpoint_this.index_color;
                    // Sets the saved colour index and chacol on the camera's change_color_cam,
                    // then places an icon and restores the bar from the newest entry.
                    color_cam.chacol = true;
                    GameObject icon = Instantiate(checkpoint_icon);
                    icon.transform.position = game_manager.checkpoint_level[game_manager.checkpoint_level.Count - 1].postion;
                    barline_fill.fillAmount = game_manager.checkpoint_level[game_manager.checkpoint_level.Count - 1].barline_nombre;
                }
            }
        }
    }

    public void update_new_checkpoint()
    {
        // Automatic saving also needs the auto_checkpoint setting. Types 0 and 2 save on landing,
        // tested with isground and isground2 respectively. Types 1 and 4 save by time and
        // distance.
        if (game_manager.is_checkpoint && !final_vacum.is_vacuum && game_manager.all_paremetres.auto_checkpoint)
        {
            int type_jump = char_controleur.typejump;

            if (type_jump == 0)
            {

                if (char_controleur.isground && jumped_check1 && !game_manager.char_is_destroy)
                {
                    create_new_checkpoint();
                    jumped_check1 = false;
                }
            }
            else if (type_jump == 2)
            {

                if (char_controleur.isground2 && jumped_check1 && !game_manager.char_is_destroy)
                {
                    create_new_checkpoint();
                    jumped_check1 = false;
                }
            }
            else if (type_jump == 1 || type_jump == 4)
            {
                // Types 1 and 4 need at least one saved entry to measure distance from, so their
                // first checkpoint must come from another call.
                if (game_manager.checkpoint_level.Count >= 1)
                {
                    // The timer keeps falling even while the character is destroyed: at 60 fps it
                    // drops about 0.0167 a frame and reaches 0 after about 60 frames. From then
                    // on, a save happens as soon as the parent is at least 16 units right of the
                    // last checkpoint in x. Moving left gives a negative distance and never
                    // qualifies.
                    time_to_checkpoint = time_to_checkpoint - Time.smoothDeltaTime;
                    if (!game_manager.char_is_destroy)
                    {
                        if (time_to_checkpoint <= 0)
                        {
                            float distance_to_checkpoint = GameObject.Find("char").transform.parent.position.x - game_manager.checkpoint_level[game_manager.checkpoint_level.Count - 1].postion.x;
                            if (distance_to_checkpoint >= 16)
                            {
                                create_new_checkpoint();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes only the newest entry, and only outside test mode; an empty list just prints a
    /// message.
    /// </summary>
    public void delete_checkpoint()
    {
        if (!GameObject.Find("main").GetComponent<test_mode_scenes>().testmode)
        {
            if (game_manager.checkpoint_level.Count > 0)
            {
                game_manager.checkpoint_level.RemoveAt(game_manager.checkpoint_level.Count - 1);
            }
            else
            {
                print("no index checkpoint !!!");
            }
        }
    }

    /// <summary>
    /// Turns the mode off without the clearing and reload that des_and_active_checkpoint performs.
    /// </summary>
    public void checkpoint_equal_false()
    {
        game_manager.is_checkpoint = false;
    }
}

/// <summary>
/// Plain snapshot of one checkpoint; the parameterless constructor leaves every field at its
/// default.
/// </summary>
public class checkpoint_list
{
    public Vector3 postion;
    public Vector3 rotation;
    public Vector3 scale;
    /// <summary>
    /// The controller's typejump at save time, written back into the controller on restore.
    /// </summary>
    public int type_char;
    /// <summary>
    /// An AudioSource.timeSamples position counted in samples, not seconds, assigned straight back
    /// to timeSamples on restore.
    /// </summary>
    public int checkpoint_secound_music;
    /// <summary>
    /// The bar Image's fillAmount, which Unity keeps between 0 and 1.
    /// </summary>
    public float barline_nombre;
    public bool is_invert;
    public int index_color;
    public checkpoint_list()
    {
    }
    /// <summary>
    /// The type and music arguments come in the opposite order to the field declarations, so
    /// callers must pass the type before the samples.
    /// </summary>
    public checkpoint_list(Vector3 position, Vector3 rotation, Vector3 scale, int type_char, int checkpoint_secound_music, float barline_nombre, bool is_invert, int index_color)
    {
        postion = position;
        this.rotation = rotation;
        this.scale = scale;
        this.checkpoint_secound_music = checkpoint_secound_music;
        this.type_char = type_char;
        this.barline_nombre = barline_nombre;
        this.is_invert = is_invert;
        this.index_color = index_color;
    }
}
