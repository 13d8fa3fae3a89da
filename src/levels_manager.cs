/*
 * Holds per-level save data in the serializable level record and runs one level session. Awake
 * reads the test flag, picks the music clip and sets the starting progress. Start sets the
 * completion flags and attempt counters and draws the saved best-progress bars. Update grows the
 * progress bar so that it fills in time_level seconds while the player is alive and playing. On
 * leaving or reloading, return_to_save merges the run's stars, coins and best progress into
 * game_manager's level list and parameters, then calls game_manager's save methods. When
 * test_mode_scenes reports test mode, most saving and loading is skipped, three canvases are
 * hidden and the inspector clip is played instead.
 */
using UnityEngine;
using UnityEngine.UI;




//class for save data for a level
[System.Serializable]
public class level
{
    /// <summary>
    /// Best progress reached in normal mode, from 0 to 1. levels_manager.Start treats 1.0 or more
    /// as completed.
    /// </summary>
    public float complet_level_normale;
    /// <summary>
    /// Practice-mode counterpart of complet_level_normale, with the same completion threshold.
    /// </summary>
    public float complet_level_checkpoint;
    /// <summary>
    /// Highest star count recorded. return_to_save only ever raises it.
    /// </summary>
    public int stars;
        public int jumps;
        public int attemps;
        /// <summary>
        /// Coins added on each win. return_to_save sums this field over all levels to rebuild the
        /// global coin total.
        /// </summary>
        public int coins;



        public level()
        {
            complet_level_normale = 0;
            complet_level_checkpoint = 0;
            stars = 0;
            jumps = 0;
            attemps = 0;
            coins = 0;
        }
        public level(float complet_level_normale, float complet_level_checkpoint, int stars, int jumps, int attemps, int coins)
        {
            this.complet_level_normale = complet_level_normale;
            this.complet_level_checkpoint = complet_level_checkpoint;
            this.stars = stars;
            this.jumps = jumps;
            this.attemps = attemps;
            this.coins = coins;

        }

    }

    /// <summary>
    /// One instance per level scene, on the "main" object, which iswin_csharp2 looks up by name.
    /// </summary>
    public class levels_manager : MonoBehaviour
    {
            /// <summary>
            /// Music clip used only in test mode. Normal runs take clips from audio_char_manager.
            /// </summary>
            public AudioClip clip;
            //choisie le object d'anim type (pour le parallax) max_type =3
            [Header("Type Anim Objects")]
            [Header("---------[partie 1]---------")]
            [Space]
            public bool p1_type1;
            public bool p1_type2;
            public bool p1_type3;
            [Header("---------[partie 2]---------")]
            public bool p2_type1;
            public bool p2_type2;
            public bool p2_type3;
            [Header("---------[partie 3]---------")]
            public bool p3_type1;
            public bool p3_type2;
            public bool p3_type3;
            [Header("---------[partie 4]---------")]
            public bool p4_type1;
            public bool p4_type2;
            public bool p4_type3;
            [Header("----------------------------")]
            public int time_level;
            [HideInInspector]
            public Text attempt;

            //value for no completed level
            [HideInInspector]
            public bool ischeckpoint;
            /// <summary>
            /// Set in Start from saved progress of 1.0 or more. iswin_csharp2 reads these two flags
            /// to detect a first full clear.
            /// </summary>
            [HideInInspector]
            public bool is_normale_completed;
            [HideInInspector]
            public bool is_practice_completed;

            //for stats for manu scene
            [HideInInspector]
            public Image bar_mini;
            [HideInInspector]
            public Text poucentage_barline;

            /// <summary>
            /// Points earned by the current run: 150 per newly gained star plus 50 per coin. It is
            /// zero on a loss.
            /// </summary>
            private int point_thislevel;
            /// <summary>
            /// stars and coins hold the run's totals that return_to_save reads. In this file they
            /// are only written, as 0, on a loss.
            /// </summary>
            [HideInInspector]
            public int stars;
            [HideInInspector]
            public int coins;
        



            /// <summary>
            /// Points for a full run. iswin_csharp2 multiplies it by progress for the displayed
            /// score.
            /// </summary>
            [HideInInspector]
            public int point_in_all_level;


            /// <summary>
            /// Level scenes start at build index 4, so build index 4 maps to entry 0 of
            /// game_manager.all_levels.
            /// </summary>
            private int index_level;

            [HideInInspector]
            public Toggle auto_checkpoint;
            [HideInInspector]
            public Toggle auto_repeat;
            [HideInInspector]
            public Toggle showbar;

            /// <summary>
            /// Live progress of the current run, from 0 to 1. It is read by iswin_csharp2 and saved
            /// as best progress.
            /// </summary>
            public Image barline;
            /// <summary>
            /// Saved best progress for normal mode, drawn once in Start.
            /// </summary>
            public Image bar_normale;
            public Image bar_practice;

            /// <summary>
            /// A fresh empty record in test mode. Otherwise it is the saved record of this level,
            /// written back in return_to_save.
            /// </summary>
            [HideInInspector]
            public level this_level;

               

            [HideInInspector]
            public Slider music_slider;
            [HideInInspector]
            public Slider efx_slider;
            [HideInInspector]
            public AudioSource music_audio;
            [HideInInspector]
            public AudioSource efx_audio;

            /// <summary>
            /// Progress gained per second, 1 / time_level: 60 gives about 0.0167 per second.
            /// </summary>
            private float barline_timeinsecoude;
            [HideInInspector]
            public bool test;


        

               
           
            
		

        void Awake()
        {
            //partie game manager---
            test = GetComponent<test_mode_scenes>().testmode;

            if (test)
            {
                // GameObject.Find only returns active objects, so these canvases must be active
                // when Awake runs or the call throws.
                GameObject.Find("Canvas_attempt").SetActive(false);
                GameObject.Find("Canvas_pause").SetActive(false);
                GameObject.Find("Canvas_win_&_no").SetActive(false);

            }

            //partie pour l'audio
            music_audio = GameObject.Find("Audio Source music").GetComponent<AudioSource>();
            efx_audio = GameObject.Find("Audio Source efx").GetComponent<AudioSource>();

            //le temps en seconde pour 1 point
            barline_timeinsecoude = (1 / (float)time_level);

            //For save ischeckpoint or no for wn or lose state
            if (!test)
            {
                // Snapshot of the practice flag at load time. It is always false in test mode.
                ischeckpoint = game_manager.is_checkpoint;
            }
            else
            {
                ischeckpoint = false;
            }

            //load all level
            this_level = new level();
            
            // Example: build index 6 gives level index 2.
            index_level = (UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex) - 4;


            //load music
            
            if (!test)
            {
                if (!game_manager.is_checkpoint)
                {
                    // Normal mode plays this level's clip from audioclip[index_level]. Practice
                    // mode always plays sfxclip[5].
                    music_audio.clip = audio_char_manager.audiocharmanager.audioclip[index_level];
                }
                else {

                    music_audio.clip = audio_char_manager.audiocharmanager.sfxclip[5];
                }
                
                // Sliders take the saved volumes first, then the audio sources copy the slider
                // values.
                music_slider.value = game_manager.all_paremetres.volume_music;
                efx_slider.value = game_manager.all_paremetres.volume_sfx;

                music_audio.volume = music_slider.value;
                efx_audio.volume = efx_slider.value;

            }
            else
            {
                // Test mode uses the inspector clip at full volume for both sources.
                music_audio.clip = clip;
                music_audio.volume = 1.0f;
                efx_audio.volume = 1.0f;
            }

            // The clip is stopped right after being set. Starting playback is not done here.
            music_audio.Stop();

     

            //load barline fillamount
            //in case practice mode not starting at 0 (it start from last check point)
            if (!test)
            {
                // Normal runs start at 0. Practice runs resume at the barline_nombre of the last
                // checkpoint entry, or at 0 when the list is empty. In test mode barline keeps the
                // value set in the scene.
                if (!game_manager.is_checkpoint)
                {
                    barline.fillAmount = 0;
                }
                else
                {
                    if (game_manager.checkpoint_level.Count == 0)
                        barline.fillAmount = 0;
                    else
                        barline.fillAmount = game_manager.checkpoint_level[game_manager.checkpoint_level.Count-1].barline_nombre;


                }
            }
            // Example: fill 0.25 shows "25%" and places bar_mini at x = -|688 - 170| = -518.
            poucentage_barline.text = (barline.fillAmount * 100).ToString("0") + "%";

            bar_mini.rectTransform.localPosition = new Vector2(-Mathf.Abs(688 - barline.fillAmount * 680), bar_mini.rectTransform.localPosition.y);

            if (!test)
            {
                //auto caller go back rooom
                auto_checkpoint.isOn = game_manager.all_paremetres.auto_checkpoint;

                //auto caller repeat on die
                auto_repeat.isOn = game_manager.all_paremetres.repeat_auto;

                //affiche bar
                showbar.isOn = game_manager.all_paremetres.affiche_bar_complet_level;
                // The toggle shows or hides the progress bar's grandparent object.
                if (showbar.isOn)
                    barline.transform.parent.transform.parent.gameObject.SetActive(true);
                else
                    barline.transform.parent.transform.parent.gameObject.SetActive(false);


                // Replaces the blank record with this level's saved record. Test mode keeps the
                // blank one.
                this_level = game_manager.all_levels[index_level];

            }

        }

        void Start()
        {
            //partie game manager
            if (!test)
            {

                // The banner is removed before the interstitial and banner are requested again.
                ads_manager_script.ads_manager_static.remove_banner();
                ads_manager_script.ads_manager_static.get_intertital_and_banner();

                //verifier si le level est completer ou non
                if (game_manager.all_levels[index_level].complet_level_normale < 1.0f)
                {
                    is_normale_completed = false;
                }
                else
                {
                    is_normale_completed = true;
                }

                if (game_manager.all_levels[index_level].complet_level_checkpoint < 1.0f)
                    is_practice_completed = false;
                else
                {
                    is_practice_completed = true;
                }

                //count all repeat 
                add_attempt_counter();

                // Cleared so Update can advance the bar in this new run.
                game_manager.char_is_destroy = false;

                //save count attempt for each level for the first play
                if (game_manager.index_past_level != UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex)
                {

                    // Entering a different build index than last time restarts the counters at 1
                    // attempt, 0 jumps and 0 seconds. Re-entering the same one adds an attempt.
                    // return_load sets index_past_level to 0 or 1, neither of which is a level
                    // index, so the next load counts as fresh.
                    game_manager.index_past_level = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
                    game_manager.nombre_repeat_level = 1;
                    game_manager.nombre_jump_in_level = 0;
                    game_manager.secound = 0;
                }
                else
                {
                    game_manager.nombre_repeat_level++;
                }

                attempt.text = "attempt " + game_manager.nombre_repeat_level.ToString();

                //load complet fillamount for the level
                bar_normale.fillAmount = game_manager.all_levels[index_level].complet_level_normale;


                // Same position formula as the live bar. Saved progress 0.8 gives x = -144.
                bar_normale.transform.parent.transform.localPosition = new Vector2(-Mathf.Abs(688 - bar_normale.fillAmount * 680), bar_normale.transform.parent.gameObject.transform.localPosition.y);
                bar_normale.transform.parent.transform.parent.transform.GetChild(1).GetComponent<Text>().text = (bar_normale.fillAmount * 100).ToString("0") + "%";


                //load practice  complet fillamount for the level
                bar_practice.fillAmount = game_manager.all_levels[index_level].complet_level_checkpoint;

                // The practice best-progress bar and label are drawn the same way.
                bar_practice.transform.parent.transform.localPosition = new Vector2(-Mathf.Abs(688 - bar_practice.fillAmount * 680), bar_practice.transform.parent.gameObject.transform.localPosition.y);
                bar_practice.transform.parent.transform.parent.transform.GetChild(1).GetComponent<Text>().text = (bar_practice.fillAmount * 100).ToString("0") + "%";

            }
            else {

                // Test mode always shows attempt 1.
                attempt.text = "attempt " + 1;
            }

        }

        void Update()
        {
            // The bar only moves at a time scale of exactly 1. Any other scale, such as a paused
            // 0, freezes it.
            if (Time.timeScale == 1)
            {
                //partie game manager
                if (!test)
                {

                    //cas ou le char (player) n'est pas détruit et play est active
                    if (!game_manager.char_is_destroy && GameObject.Find("char").GetComponent<controleur>().play)
                    {

                        // Each frame adds rate times smoothDeltaTime. With time_level 60 and a
                        // 0.02 s frame, that adds about 0.00033. The check also needs a "char"
                        // object with a controleur every frame.
                        if (barline.fillAmount < 1)
                        {


                            //singcroniser(par dixieme de seconds)
                            barline.fillAmount += (barline_timeinsecoude) * Time.smoothDeltaTime;

                            poucentage_barline.text = (barline.fillAmount * 100).ToString("0") + "%";
                            bar_mini.rectTransform.localPosition = new Vector2(-Mathf.Abs(688 - barline.fillAmount * 680), bar_mini.rectTransform.localPosition.y);

                        }
                    }
                    else
                    {
                        // en cas ou le player et mort on arrête la musique
                        if (!game_manager.is_checkpoint)
                        {
                            // When the player is dead or not playing in normal mode, the music
                            // pauses. Practice music keeps playing.
                            GameObject.Find("Audio Source music").GetComponent<AudioSource>().Pause();
                        }



                    }

                }
                else
                {
                    //in test mode
                    if (barline.fillAmount < 1)
                    {


                        //singcroniser(par dixieme de seconds)
                        barline.fillAmount += (barline_timeinsecoude) * Time.smoothDeltaTime;
                        poucentage_barline.text = (barline.fillAmount * 100).ToString("0") + "%";
                        bar_mini.rectTransform.localPosition = new Vector2(-Mathf.Abs(688 - barline.fillAmount * 680), bar_mini.rectTransform.localPosition.y);

                    }

                }


            }
        }

        //transexion entre les scene
        public void go_to_menu_scene()
        {

            // Plays sfxclip[1] and saves before the scene changes, then restores time and loads
            // build index 2.
            GameObject.Find("Audio Source efx").GetComponent<AudioSource>().clip = audio_char_manager.audiocharmanager.sfxclip[1];
            GameObject.Find("Audio Source efx").GetComponent<AudioSource>().Play();

            // memorisation pour le full complet
            return_to_save();


            // Restoring the time scale keeps the next scene from starting frozen after a pause.
            Time.timeScale = 1;
            ads_manager_script.ads_manager_static.remove_banner();
            UnityEngine.SceneManagement.SceneManager.LoadScene(2);


        }

        //partie mb pour save for win
        public void return_to_save()
        {

            // On a loss, the run's points, stars and coins are zeroed, so nothing is added. On a
            // win, stars only score when they beat the stored count. For example, stored 1, run 3,
            // 2 coins gives point_stars 2, stored stars 3, coins +2, 2×150 + 2×50 = 400 points,
            // and total_stars +2. A run with no more stars than stored gives 0 star points.
            if (!test)
            {
                //cas lose
                if (!GameObject.Find("char").GetComponent<controleur>().iswin)
                {
                    point_thislevel = 0;
                    stars = 0;
                    coins = 0;

                }
                //cas win
                else
                {
                    int point_stars = 0;
                    //compatation nbr etoile obetnu
                    if (this_level.stars < stars)
                    {
                        point_stars = (stars - this_level.stars);
                        this_level.stars = stars;

                    }
                    this_level.coins += coins;
                    point_thislevel = (point_stars * 150) + (coins * 50);
                    game_manager.all_stats.total_stars += point_stars;
                }

                //sauvegarde pour normale mode        
                if (!game_manager.is_checkpoint)
                {
                    // Only the field of the mode being played is updated, and only when this run
                    // went further.
                    if (game_manager.all_levels[index_level].complet_level_normale < barline.fillAmount)
                    {

                        game_manager.all_levels[index_level].complet_level_normale = barline.fillAmount;
                    }

                }
                else
                {
                    //sauvegarde pour practice mode    
                    if (game_manager.all_levels[index_level].complet_level_checkpoint < barline.fillAmount)
                    {
                        game_manager.all_levels[index_level].complet_level_checkpoint = barline.fillAmount;
                    }
                }


                // The new total point count is the old total plus this run's points. Volumes come
                // from the sliders.
                total_parametre new_params = new total_parametre(game_manager.all_paremetres.index_char,
                    game_manager.all_paremetres.index_char_fly,
                    music_slider.value,
                    efx_slider.value,
                    auto_repeat.isOn,
                    showbar.isOn,
                    auto_checkpoint.isOn,
                    game_manager.all_paremetres.total_point+ point_thislevel
                    );


                // The record is written back before game_manager.save runs, so the merged stars
                // and coins are stored.
                game_manager.all_levels[index_level] = this_level;
                game_manager.all_paremetres = new_params;
                game_manager.save();


                // total_coins is rebuilt from scratch by summing coins over every level entry. The
                // loop count uses the same minus-4 offset as index_level.
                game_manager.all_stats.total_coins = 0;
                //save all stats
                for (int i = 0; i  < UnityEngine.SceneManagement.SceneManager.sceneCountInBuildSettings-4; i++) {
                    game_manager.all_stats.total_coins += game_manager.all_levels[i].coins;
                }

                game_manager.save_all_stats();
            }
        }

        /// <summary>
        /// Refreshes the in-memory parameters and restores the time scale when the application
        /// closes.
        /// </summary>
        void OnApplicationQuit()
        {
            return_to_save_all_parametre();
            Time.timeScale = 1;

        }
        public void return_to_save_all_parametre()
        {
            if (!test)
            {

                // Unlike return_to_save, this takes volumes from the audio sources and adds no
                // points.
                total_parametre new_params = new total_parametre(game_manager.all_paremetres.index_char,
    game_manager.all_paremetres.index_char_fly,
    music_audio.volume,
    efx_audio.volume,
    auto_repeat.isOn,
    showbar.isOn,
    auto_checkpoint.isOn,
    game_manager.all_paremetres.total_point
    );

                game_manager.all_paremetres = new_params;
            }

        }

        public void return_load()
        {

            if (!test)
            {
                // A win plays sfxclip[0] and sets index_past_level to 0, so the reloaded level
                // starts its counters fresh.
                if (GameObject.Find("char").GetComponent<controleur>().iswin)
                {
                    GameObject.Find("Audio Source efx").GetComponent<AudioSource>().clip = audio_char_manager.audiocharmanager.sfxclip[0];
                    GameObject.Find("Audio Source efx").GetComponent<AudioSource>().Play();

                    game_manager.index_past_level = 0;
                }


                // This must run before is_checkpoint is cleared below, because return_to_save uses
                // that flag to pick which best-progress field to update.
                return_to_save();

                //pour charger le dernier level joué de tms
                if (game_manager.is_checkpoint)
                {
                    game_manager.index_past_level = 1;
                    game_manager.is_checkpoint = false;
                }
                // The char's controleur performs the reload, and the time scale is restored for
                // it.
                GameObject.Find("char").GetComponent<controleur>().loadscene();
                Time.timeScale = 1;
            }

        }

    
        //for practice mode
        public void ischeckpoint_click()
        {
            if (!test)
            {
                // Sets the practice flag that the next Awake and Start read.
                game_manager.is_checkpoint = true;
            }
        }

        /// <summary>
        /// Adds one to the global and per-level attempt counts and saves the stats. Start calls it
        /// once per scene load.
        /// </summary>
        public void add_attempt_counter() {
            if (!test)
            {
                game_manager.all_stats.total_attempts += 1;
                game_manager.all_levels[index_level].attemps += 1;

                game_manager.save_all_stats();
            }
        }

    }
