/*
 * Watches a win flag every frame and, once per outcome, runs a timed coroutine that reveals one of
 * three end panels: a normal-mode win, a practice-mode win, or a normal-mode loss. Each coroutine
 * sets its own once-only counter before its first wait. It then calls afficher_lesinfo, which
 * pauses the music, adds the played music time to the shared game_manager second counter, formats
 * it as mm : ss, and fills the attempt, jump and time texts of the panel that matches the outcome.
 * Level progress and the level's point value come from the levels_manager on the "main" object,
 * cached in Start. In this file only Start writes the win flag, and it writes false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class iswin_csharp2 : MonoBehaviour
{
    /// <summary>
    /// Each child of this object is read as a ParticleSystem and recoloured to the camera
    /// background when a win is shown, so every child must carry one.
    /// </summary>
    public GameObject complet_level_text;
    /// <summary>
    /// In a practice win, if this object is active, the Buttons on its first two children are made
    /// non-interactable, so it needs at least two children with Buttons.
    /// </summary>
    public GameObject checkpoint_to_block;
    public Button pause_button;

    /// <summary>
    /// Normal-mode win panel. The two win coroutines switch on its parent before anything else is
    /// shown.
    /// </summary>
    public GameObject complet_level;
    public GameObject no_complet_level;
    public GameObject complete_practice_level;
    /// <summary>
    /// Cached in Start from the "main" object. barline.fillAmount gives the run's progress from 0
    /// to 1, and point_in_all_level gives the points for a full run.
    /// </summary>
    private levels_manager levelmeneger;

    public Text attempt;
    public Text jump;
    public Text time;
    public Text points_text;

        /// <summary>
        /// True selects one of the two win branches in Update, chosen by
        /// game_manager.is_checkpoint. False, together with an already active loss panel in normal
        /// mode, selects the loss branch.
        /// </summary>
        public bool iswin;
        /// <summary>
        /// 0 until a win coroutine starts, then 1, which blocks both win branches. Only Start sets
        /// it back to 0.
        /// </summary>
        private int onetime;
        /// <summary>
        /// Same once-only guard for the loss coroutine.
        /// </summary>
        private int onetime_notwin;
        /// <summary>
        /// Set true at most once, in afficher_lesinfo, when a mode that was not yet completed
        /// reaches exactly full progress.
        /// </summary>
        private bool one_stats;
        /// <summary>
        /// Copied from the char's controleur.coinstars after a normal win. It decides how many of
        /// the three star objects are revealed.
        /// </summary>
        public int number_stars; 



        /// <summary>
        /// Resets every guard so a freshly loaded scene can show an outcome again. GameObject.Find
        /// returns null if "main" is missing, and the chained GetComponent then throws.
        /// </summary>
        void Start()
        {
            number_stars=0;
            one_stats = false;
            onetime = 0;
            onetime_notwin = 0;
            iswin = false;
            levelmeneger = GameObject.Find("main").GetComponent<levels_manager>();
        }

        void Update()
        {
            //is win in normale mode 
            if (iswin && onetime == 0 && !game_manager.is_checkpoint)
            {
                // Blocks pausing while the timed win sequence runs.
                pause_button.interactable = false;

                // onetime is set before the coroutine's first wait, so this branch runs once per
                // win.
                StartCoroutine(waitsecound_win());

            }

            //is win in practice mode
            if (iswin && onetime == 0 && game_manager.is_checkpoint)
            {
                // The practice-win path also disables the checkpoint buttons, but only when their
                // container is visible.
                pause_button.interactable = false;
                if (checkpoint_to_block.activeSelf) {
                    checkpoint_to_block.transform.GetChild(0).GetComponent<Button>().interactable = false;
                    checkpoint_to_block.transform.GetChild(1).GetComponent<Button>().interactable = false;
                }

                StartCoroutine(waitsecound_win_checkpoint());

            }

            //is not win in normale mode
            if (!iswin && no_complet_level.activeSelf && onetime_notwin == 0 && !game_manager.is_checkpoint)
            {
                // The condition needs no_complet_level already active before this component shows
                // it. Practice runs never enter this branch.
                StartCoroutine(waitsecound_not_win());
            }
          

        }

        //afficher les info (temps jumps ..) pour le level comlete ou non pour le mode normale et practice
        void afficher_lesinfo()
        {
            //pause background audio if char is destroy

            GameObject.Find("Audio Source music").GetComponent<AudioSource>().Pause();

            //total singcroniser time 
            game_manager.secound += (int) (GameObject.Find("Audio Source music").GetComponent<AudioSource>().clip.length * levelmeneger.barline.fillAmount);

        //calcule le point pour le level
            string time_printed_min;
            string time_printed_sec;
            // game_manager.secound has just grown by the clip length times progress, truncated: a
            // 120 s clip at 0.5 progress adds 60. Because levels_manager only zeroes it when a
            // different level is entered, retries of the same level keep adding to it.
            int sectime = game_manager.secound;
            // Splits the total into minutes and leftover seconds. For example, 125 gives 2 and 5,
            // which print below as "02 : 05". Minutes of 10 or more print unpadded, and 100 or
            // more still works.
            int tempsmin = sectime / 60;
            string point_string = string.Empty;
            sectime -= tempsmin * 60;
            if(tempsmin < 10)
                time_printed_min = "0" + tempsmin;
            else
                time_printed_min = tempsmin.ToString();
            if(sectime < 10)
                time_printed_sec = "0" + sectime;
            else
                time_printed_sec = sectime.ToString();


            // Points are progress times the level's full value, truncated: 0.37 × 500 gives 185.
            // The chain below pads to four digits, so 185 becomes "0185" and 7 becomes "0007",
            // while 1000 and above print as they are. A negative value leaves the string empty.
            // Only the loss panel displays it.
            int pointint = (int)(levelmeneger.barline.fillAmount * levelmeneger.point_in_all_level); 

            //systeme for point
            if (pointint< 10 && pointint >=0)
                point_string = "point :   " + "000" + pointint.ToString();
            else if (pointint< 100 && pointint>=10)
                point_string = "point :   " + "00" + pointint.ToString();
            else if (pointint< 1000 && pointint>=100)
                point_string = "point :   "+ "0" + pointint.ToString();
            else if (pointint >= 1000)
                point_string = "point :   "+ pointint.ToString();

        //afficher les info 
            //afficher en cas de win sur le mode normale

            if (iswin && !game_manager.is_checkpoint)
            {
                // Each panel needs children named exactly "attempts_text", "jumps_text" and
                // "times_text". FindChild returns null for a wrong name, and GetComponent then
                // throws.
                complet_level.transform.FindChild("attempts_text").GetComponent<Text>().color = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;
                complet_level.transform.FindChild("jumps_text").GetComponent<Text>().color = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;
                complet_level.transform.FindChild("times_text").GetComponent<Text>().color = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;


                complet_level.transform.FindChild("attempts_text").GetComponent<Text>().text = "Attempt :   " + game_manager.nombre_repeat_level.ToString();
                complet_level.transform.FindChild("jumps_text").GetComponent<Text>().text = "jumps :   " + game_manager.nombre_jump_in_level.ToString();
                complet_level.transform.FindChild("times_text").GetComponent<Text>().text = "time :   " + time_printed_min + " : " +time_printed_sec;



                // is_normale_completed comes from saved progress of 1.0 or more. This flag
                // therefore only flips on the first full normal clear, and only when fillAmount
                // equals exactly 1.
                if (!levelmeneger.is_normale_completed && !one_stats && levelmeneger.barline.fillAmount==1) {
                    one_stats = true;
                }



            }
            //afficher en cas de win sur le mode practice
            else if (iswin && game_manager.is_checkpoint)
            {
                // The practice panel gets the same colours and texts as the normal win panel, but
                // no points text.
                complete_practice_level.transform.FindChild("attempts_text").GetComponent<Text>().color = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;
                complete_practice_level.transform.FindChild("jumps_text").GetComponent<Text>().color = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;
                complete_practice_level.transform.FindChild("times_text").GetComponent<Text>().color = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;

                complete_practice_level.transform.FindChild("attempts_text").GetComponent<Text>().text = "Attempt :   " + game_manager.nombre_repeat_level.ToString();
                complete_practice_level.transform.FindChild("jumps_text").GetComponent<Text>().text = "jumps :   " + game_manager.nombre_jump_in_level.ToString();
                complete_practice_level.transform.FindChild("times_text").GetComponent<Text>().text = "time :   " + time_printed_min + " : " + time_printed_sec;


                  
                // Same first-clear test, using the practice completion flag.
                if (!levelmeneger.is_practice_completed && !one_stats && levelmeneger.barline.fillAmount==1 )
                {
                    one_stats = true;
                }





            }
            //afficher en cas de lose
            else if (!iswin)
            {
                // The loss panel additionally needs a "points_text" child, which receives the
                // padded point string.
                no_complet_level.transform.FindChild("attempts_text").GetComponent<Text>().color = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;
                no_complet_level.transform.FindChild("jumps_text").GetComponent<Text>().color = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;
                no_complet_level.transform.FindChild("times_text").GetComponent<Text>().color = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;

                no_complet_level.transform.FindChild("attempts_text").GetComponent<Text>().text = "Attempt :   " + game_manager.nombre_repeat_level.ToString();
                no_complet_level.transform.FindChild("jumps_text").GetComponent<Text>().text = "jumps :   " + game_manager.nombre_jump_in_level.ToString();
                no_complet_level.transform.FindChild("times_text").GetComponent<Text>().text = "time :   " + time_printed_min + " : " + time_printed_sec;

                no_complet_level.transform.FindChild("points_text").GetComponent<Text>().text =point_string;
            }

        }

        //attendre 0.5 seconde pour afficher le win complet level (practice mode)
        IEnumerator waitsecound_win_checkpoint()
        {
            // Activating the parent and setting onetime happen before the first yield, within the
            // same frame Update started this coroutine. The sequence is: wait 0.5 s, show the
            // completion text and particles, fill the stats, clear checkpoints, then after 2.5 s
            // swap to the practice panel. Unlike the normal-mode coroutine, it leaves
            // game_manager.is_checkpoint set.
            complet_level.transform.parent.gameObject.SetActive(true);
            onetime = 1;

            yield return new WaitForSeconds(0.5f);


            complet_level_text.SetActive(true);

            //changer le couleur du background pour text completed level
            for (int i = 0; i < complet_level_text.transform.childCount; i++)
            {
                // Uses the camera background colour so the particles match the current level
                // colour.
                complet_level_text.transform.GetChild(i).GetComponent<ParticleSystem>().startColor = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;
            }

            afficher_lesinfo();


            // levels_manager.Awake starts a practice run from the last entry of this list.
            // Clearing it makes the next practice run start at 0.
            game_manager.checkpoint_level.Clear();

            yield return new WaitForSeconds(2.5f);
            complet_level.SetActive(false);
            no_complet_level.SetActive(false);
            complete_practice_level.SetActive(true);



        }

        //attendre 0.5 seconde pour afficher le win complet level (normale mode)
        IEnumerator waitsecound_win()
        {
            // The order is: wait 0.5 s, show the text, fill the stats, leave practice state, wait
            // 2.5 s, show the panel, wait 0.7 s, then reveal stars one by one at 0.5 s steps.
            complet_level.transform.parent.gameObject.SetActive(true);
            onetime = 1;
            yield return new WaitForSeconds(0.5f);

            complet_level_text.SetActive(true);

            //changer le couleur du background pour text completed level
            for (int i = 0; i < complet_level_text.transform.childCount;i++) { 
                complet_level_text.transform.GetChild(i).GetComponent<ParticleSystem>().startColor = GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;
            }

            afficher_lesinfo();             



            // onetime is already 1, so clearing is_checkpoint cannot trigger Update's practice
            // branch. levels_manager.Awake also reads this flag to choose the level's own music on
            // the next load.
            game_manager.is_checkpoint = false;
            game_manager.checkpoint_level.Clear();
            //attend 2.5f puis faire en suit 
            yield return new WaitForSeconds(2.5f);
            complet_level.SetActive(true);
            no_complet_level.SetActive(false);
            // Stars are only touched if a "char" object still exists. Otherwise the star objects
            // keep whatever state they had.
            if (GameObject.Find("char"))
            {
                number_stars = GameObject.Find("char").GetComponent<controleur>().coinstars;

                yield return new WaitForSeconds(0.7f);

                // With 1, only star1 shows. With 2, star1 shows, then star2 follows 0.5 s later,
                // and star3 is hidden only after that wait. With 3, each star follows 0.5 s apart.
                // Any other count, including 0, hides all three.
                if (number_stars == 1)
                {
                    complet_level.transform.FindChild("stars").transform.FindChild("star1").gameObject.SetActive(true);
                    complet_level.transform.FindChild("stars").transform.FindChild("star2").gameObject.SetActive(false);
                    complet_level.transform.FindChild("stars").transform.FindChild("star3").gameObject.SetActive(false);


                }
                else if (number_stars == 2)
                {
                    complet_level.transform.FindChild("stars").transform.FindChild("star1").gameObject.SetActive(true);
                    yield return new WaitForSeconds(0.5f);
                    complet_level.transform.FindChild("stars").transform.FindChild("star2").gameObject.SetActive(true);
                    complet_level.transform.FindChild("stars").transform.FindChild("star3").gameObject.SetActive(false);

                }
                else if (number_stars == 3)
                {
                    complet_level.transform.FindChild("stars").transform.FindChild("star1").gameObject.SetActive(true);
                    yield return new WaitForSeconds(0.5f);
                    complet_level.transform.FindChild("stars").transform.FindChild("star2").gameObject.SetActive(true);
                    yield return new WaitForSeconds(0.5f);
                    complet_level.transform.FindChild("stars").transform.FindChild("star3").gameObject.SetActive(true);

                }
                else
                {
                    complet_level.transform.FindChild("stars").transform.FindChild("star1").gameObject.SetActive(false);
                    complet_level.transform.FindChild("stars").transform.FindChild("star2").gameObject.SetActive(false);
                    complet_level.transform.FindChild("stars").transform.FindChild("star3").gameObject.SetActive(false);

                }
            }


        }

        //attendre 0.3f second puis afficher les statistique lose
        IEnumerator waitsecound_not_win()
        {
            // The stats are filled at once, before any wait. After 0.3 s the loss panel replaces
            // the win panel and draws the run's progress bar.
            no_complet_level.transform.parent.gameObject.SetActive(true);
            onetime_notwin = 1;
            afficher_lesinfo();


            yield return new WaitForSeconds(0.3f);

            complet_level.SetActive(false);
            no_complet_level.SetActive(true);



            // Requires the hierarchy barline/line_bar/fill_bar_normale under the loss panel, with
            // an Image on the last object.
            Image fill_bar_normale = no_complet_level
            .transform.FindChild("barline")
            .transform.FindChild("line_bar")
            .transform.FindChild("fill_bar_normale").GetComponent<Image>();

            no_complet_level.transform.FindChild("barline").gameObject.SetActive(true);

            //affiche le bar fill loste
            fill_bar_normale.fillAmount = GameObject.Find("main").GetComponent<levels_manager>().barline.fillAmount;

            // x = -|688 - fill × 680|, keeping y. Fill 0 gives -688, 0.5 gives -348, and 1 gives
            // -8.
            fill_bar_normale.transform.parent.transform.localPosition = new Vector2(-Mathf.Abs(688 - fill_bar_normale.fillAmount * 680), fill_bar_normale.transform.parent.gameObject.transform.localPosition.y);
            // The percentage label is child 1 of the bar's grandparent, rounded to a whole number:
            // 0.374 shows "37%".
            fill_bar_normale.transform.parent.transform.parent.transform.GetChild(1).GetComponent<Text>().text = (fill_bar_normale.fillAmount * 100).ToString("0") + "%";




        }


}
