/*
 * Checks the splash scene and the main menu. The splash fades, and its bar reaches "100 %" before
 * the main menu opens. In the menu, Escape closes the settings and stats panels and then opens the
 * exit panel. Settings changed there survive a relaunch.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Splash_fades_fills_its_bar_and_then_opens_the_main_menu()
    {
        Do("run 0.6");
        Assert.False(GameObject.Find("black_scene"));
        string bar = null;
        // The bar text is read every frame while scene 0 is active, and the loop stops early on
        // any logged error, so the last value is the bar's final text.
        while (Host.ActiveScene == 0 && Host.errors.Count == 0)
        {
            bar = Text("nb_text");
            Host.Frame();
        }
        Assert.Equal("100 %", bar);
        Assert.Equal(1, Host.ActiveScene);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Back_saves_the_settings_and_closes_panels_or_shows_the_exit_panel()
    {
        Do("run 3", "click setting_button", "set Slider_music 0.3", "set Toggle_repeat false", "key Escape");
        Assert.False(GameObject.Find("setting_ui"));
        Assert.True(Find<return_manager_menu_premier>("return_manager").setting_main.activeSelf);

        Do("click stats_button", "key Escape");
        Assert.False(GameObject.Find("stats_ui"));
        Assert.False(GameObject.Find("exit_ui"));
        Do("key Escape");
        Assert.True(GameObject.Find("exit_ui"));
        Assert.Empty(Host.errors);

        // Launch resets static values, so music at 0.3 and repeat off must come from the save made
        // while closing settings; the effects volume stays 1.
        Launch();
        Do("run 0.1");
        Assert.Equal(0.3f, game_manager.all_paremetres.volume_music);
        Assert.False(game_manager.all_paremetres.repeat_auto);
        Assert.Equal(0.3f, Find<AudioSource>("Audio Source music").volume);
        Assert.Equal(1f, Find<AudioSource>("Audio Source efx").volume);
    }
}
