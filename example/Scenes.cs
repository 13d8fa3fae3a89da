using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The build's twelve scenes, as game_manager and manager_scroll count them: 0 splash, 1 main menu,
/// 2 level select, 3 character select, 4 to 11 the levels. Each builder makes what that scene's
/// scripts look up and the inspector references they read.
/// </summary>
public static partial class Scenes
{
    public static readonly string[] titles = { "splash", "main menu", "level select", "character select" };

    /// <summary>Set before a level loads, as a designer ticks test_mode_scenes.testmode.</summary>
    public static bool testMode;

    public static void Install()
    {
        Host.scenes.Clear();
        Host.scenes.Add(Splash);
        Host.scenes.Add(MainMenu);
        Host.scenes.Add(LevelSelect);
        Host.scenes.Add(CharacterSelect);
        for (int i = 4; i < 12; i++) Host.scenes.Add(Level);
    }

    public static string Title(int index) => index < 4 ? titles[index] : "level " + (index - 4);

    /// <summary>Scene 0: the game manager, the root kept across loads with the ads, the clips and
    /// both audio sources, and the black overlay with its loading bar.</summary>
    static void Splash()
    {
        Obj("game_manager").Add<game_manager>();

        GameObject ads = Obj("ads_manager", null, "ads_manager");
        ads.Add<ads_manager_script>(a => { a.banner_id = "banner"; a.inter_id = "interstitial"; a.video_id = "video"; });
        ads.Add<audio_char_manager>(a =>
        {
            a.audioclip = new AudioClip[8];
            for (int i = 0; i < 8; i++) a.audioclip[i] = Clip("level music " + i, 60 + 5 * i);
            a.sfxclip = new AudioClip[7];
            string[] sfx = { "click", "back", "unlock", "win", "death", "practice music", "menu music" };
            for (int i = 0; i < 7; i++) a.sfxclip[i] = Clip(sfx[i], i == 5 || i == 6 ? 90 : 1);
        });
        Obj("Audio Source music", ads.transform).Add<AudioSource>();
        Obj("Audio Source efx", ads.transform).Add<AudioSource>();

        Transform canvas = Ui("Canvas").transform;
        GameObject black = Ui("black_scene", canvas);
        black.Add<Image>(i => i.color = Color.black);
        black_scene overlay = black.Add<black_scene>();
        GameObject bar = Ui("loading", canvas);
        bar.Add<Image>();
        bar.Add<black_scene_bar>(b => b.black = overlay);
        Picture("loading_bar", bar.transform, 0f);
        Label("nb_text", bar.transform);
    }

    /// <summary>Scene 1: the menu panels of return_manager_menu_premier, the settings controls under
    /// setting_ui's child 1, and the buttons that open the panels.</summary>
    static void MainMenu()
    {
        Transform canvas = Ui("Canvas").transform;
        Label("text_point", canvas).gameObject.Add<totalpoint>();
        GameObject stats = Ui("stats_ui", canvas), achievements = Ui("achievement_ui", canvas), info = Ui("info_ui", canvas);
        GameObject setting = Ui("setting_ui", canvas), exit = Ui("exit_ui", canvas);
        Ui("background", setting.transform);
        GameObject main = Ui("setting_main", setting.transform), help = Ui("setting_help", setting.transform);
        Ui("Toggle_checkpoint", main.transform).Add<Toggle>();
        Ui("Toggle_bar", main.transform).Add<Toggle>();
        Ui("Toggle_repeat", main.transform).Add<Toggle>();
        Ui("Slider_sfx", main.transform).Add<Slider>(s => s.value = 1f);
        Ui("Slider_music", main.transform).Add<Slider>(s => s.value = 0.5f);
        Button help_button = Button("help_button", main.transform, help, "SetActive", true);
        help_button.onClick.AddPersistentListener(main, "SetActive", false);
        Button("no_button", exit.transform, exit, "SetActive", false);
        foreach (GameObject panel in new[] { stats, achievements, info, setting, exit }) panel.SetActive(false);
        help.SetActive(false);

        Button("stats_button", canvas, stats, "SetActive", true);
        Button("achievement_button", canvas, achievements, "SetActive", true);
        Button("info_button", canvas, info, "SetActive", true);
        Button("setting_button", canvas, setting, "SetActive", true);

        Obj("return_manager").Add<return_manager_menu_premier>(r =>
        {
            r.stats_ui = stats; r.achievement_ui = achievements; r.info_ui = info; r.setting_ui = setting;
            r.setting_main = main; r.setting_help = help; r.exit_ui = exit;
        });
    }
}
