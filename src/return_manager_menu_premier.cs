/*
 * Handles the Escape key on the first menu. If any sub-panel is open, Escape closes all of them,
 * writes the settings controls into game_manager.all_paremetres and saves. Otherwise it opens the
 * exit panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class return_manager_menu_premier : MonoBehaviour {

    public GameObject stats_ui, achievement_ui, info_ui, setting_ui, setting_main, setting_help, exit_ui;

	void Start () {
	
	}
	
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The exit panel counts as open, so a second Escape closes it instead of reopening it.
            if (stats_ui.activeSelf || achievement_ui.activeSelf || info_ui.activeSelf || setting_ui.activeSelf || exit_ui.activeSelf)
            {
                stats_ui.SetActive(false);
                achievement_ui.SetActive(false);
                info_ui.SetActive(false);
                exit_ui.SetActive(false);
                // The settings view is reset to its main page, so the next opening does not start
                // on the help page.
                if (setting_ui.activeSelf)
                {
                    setting_help.SetActive(false);
                    setting_main.SetActive(true);
                    setting_ui.SetActive(false);
                }

                // The controls are found by object name under child index 1 of setting_ui, read
                // through the held reference since the panel may be inactive here.
                Toggle checkp = setting_ui.transform.GetChild(1).FindChild("Toggle_checkpoint").GetComponent<Toggle>();
                Toggle progb = setting_ui.transform.GetChild(1).FindChild("Toggle_bar").GetComponent<Toggle>();
                Toggle repeata = setting_ui.transform.GetChild(1).FindChild("Toggle_repeat").GetComponent<Toggle>();
                game_manager.all_paremetres.auto_checkpoint = checkp.isOn;
                game_manager.all_paremetres.affiche_bar_complet_level = progb.isOn;
                game_manager.all_paremetres.repeat_auto = repeata.isOn;


                Slider sfx = setting_ui.transform.GetChild(1).FindChild("Slider_sfx").GetComponent<Slider>();
                Slider music = setting_ui.transform.GetChild(1).FindChild("Slider_music").GetComponent<Slider>();
                game_manager.all_paremetres.volume_music = music.value;
                game_manager.all_paremetres.volume_sfx = sfx.value;

                // This save runs whenever any panel closes, not only the settings panel, so the
                // values are rewritten each time.
                game_manager.save();
            }

            else if (!exit_ui.activeSelf)
            {
                exit_ui.SetActive(true);
            }

        }

    }
}
