/*
 * Fills one level entry of the level-select menu from saved progress and starts that level when
 * its button is used. index_level is the level's scene build index, and subtracting 4 gives its
 * position in game_manager.all_levels, titre_levels and loadallcolors.co. game_manager.Awake must
 * therefore have run already, and index_level must be at least 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gotolevelmenu : MonoBehaviour
{
    /// <summary>
    /// Scene build index of the level, set in the Inspector.
    /// </summary>
    public int index_level;
    public Image fill_bar_normale;
    public Image fill_bar_practice;
    // Use this for initialization
    void Start()
    {
        // Logs the level position and its star count to the console.
        print("level " + (index_level - 4) + " :" + game_manager.all_levels[index_level - 4].stars);
        //set normal level stars
        fill_bar_normale.fillAmount = game_manager.all_levels[index_level - 4].complet_level_normale;
        // Moves the bar's parent horizontally by its fill. Fill 0 gives x = −688, 0.5 gives −(688
        // − 340) = −348, and 1 gives −8; y is kept.
        fill_bar_normale.transform.parent.transform.localPosition = new Vector2(-(Mathf.Abs(688 - (fill_bar_normale.fillAmount * 680))), fill_bar_normale.transform.parent.gameObject.transform.localPosition.y);
        // The label is child 1 of the bar's grandparent. It shows the fill as a whole percent, for
        // example 0.5 as "50%".
        fill_bar_normale.transform.parent.transform.parent.transform.GetChild(1).GetComponent<Text>().text = (fill_bar_normale.fillAmount * 100).ToString("0") + "%";

        //set practice mode level stars
        fill_bar_practice.fillAmount = game_manager.all_levels[index_level - 4].complet_level_checkpoint;
        fill_bar_practice.transform.parent.transform.localPosition = new Vector2(-(Mathf.Abs(688 - (fill_bar_practice.fillAmount * 680))), fill_bar_practice.transform.parent.gameObject.transform.localPosition.y);
        fill_bar_practice.transform.parent.transform.parent.transform.GetChild(1).GetComponent<Text>().text = (fill_bar_practice.fillAmount * 100).ToString("0") + "%";

        // Button caption comes from titre_levels at the same position.
        transform.FindChild("button_go_level").transform.FindChild("Text").GetComponent<Text>().text = game_manager.titre_levels[index_level - 4];


        // Text colour comes from column 0 of loadallcolors.co for this level.
        transform.FindChild("button_go_level").transform.FindChild("Text").GetComponent<Text>().color = loadallcolors.co[index_level - 4, 0];


        //set star in  bacground menu
        GameObject star1 = transform.FindChild("background_stars").FindChild("stars").FindChild("star_noire1").FindChild("star1").gameObject;
        GameObject star2 = transform.FindChild("background_stars").FindChild("stars").FindChild("star_noire2").FindChild("star2").gameObject;
        GameObject star3 = transform.FindChild("background_stars").FindChild("stars").FindChild("star_noire3").FindChild("star3").gameObject;
        //set star for secret stars
        int nombre_star_level = game_manager.all_levels[index_level - 4].stars;
        // A count outside 0–3 matches no branch and leaves the stars as they are in the scene.
        if (nombre_star_level == 0)
        {
            star1.SetActive(false);
            star2.SetActive(false);
            star3.SetActive(false);
        }
        else if (nombre_star_level == 1)
        {
            star1.SetActive(true);
            star2.SetActive(false);
            star3.SetActive(false);
        }
        else if (nombre_star_level == 2)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(false);
        }
        else if (nombre_star_level == 3)
        {
            star1.SetActive(true);
            star2.SetActive(true);
            star3.SetActive(true);
        }

    }

    public void go_level()
    {
        // Plays sfx clip 0 on the object named "Audio Source efx", which must exist in the current
        // scene.
        GameObject.Find("Audio Source efx").GetComponent<AudioSource>().clip = audio_char_manager.audiocharmanager.sfxclip[0];
        GameObject.Find("Audio Source efx").GetComponent<AudioSource>().Play();
        // LoadScene finishes on the next frame, so the assignment below is done before the new
        // scene's scripts run.
        SceneManager.LoadScene(index_level);
        // Stores the list position, not the build index, for the level scene to read.
        game_manager.index_level_selection = index_level - 4;
    }
}
