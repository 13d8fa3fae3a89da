/*
 * Checks the level select scene. Saved level data drives a card's percent, name, colour and stars.
 * The carousel's arrows move the selection, the info panel shows the level's stats, and Escape
 * closes panels and leaves. A card's button opens its level. A second test counts visits to
 * trigger an interstitial.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : GameTest
{
    GameObject Card(int i) => GameObject.Find("scroolrectall").transform.Find("level_" + i).gameObject;

    /// <summary>
    /// The inner starN object under star_noireN is active only for an earned star.
    /// </summary>
    static bool StarShown(GameObject card, int i) =>
        card.transform.Find("background_stars").Find("stars").Find("star_noire" + i).Find("star" + i).gameObject.activeSelf;

    [Fact]
    public void Cards_show_their_own_level_and_the_carousel_selects_and_opens_levels()
    {
        // Level 1 is saved before the menu loads, so its card must read 2 stars, 40% and 7
        // attempts back from the save.
        game_manager.all_levels[1].stars = 2;
        game_manager.all_levels[1].complet_level_normale = 0.4f;
        game_manager.all_levels[1].attemps = 7;
        game_manager.save();
        Do("run 3", "load 2", "run 0.5");

        GameObject card = Card(1);
        Assert.Equal("40%", card.transform.Find("Panel_bar").Find("barline_normale").Find("percent_normale").GetComponent<Text>().text);
        Assert.Equal("yellow galaxy", card.transform.Find("button_go_level").Find("Text").GetComponent<Text>().text);
        Assert.True(card.transform.Find("button_go_level").Find("Text").GetComponent<Text>().color == (Color)loadallcolors.co[1, 0]);
        // With 2 stars, the first two are shown and the third is not, in both the active flags and
        // the sprites.
        Assert.Equal(new[] { true, true, false }, new[] { 1, 2, 3 }.Select(i => StarShown(card, i)));
        starscript stars = card.GetComponentInChildren<starscript>();
        Assert.Equal(new[] { "star_true", "star_true", "star_false" }, new[] { stars.star1, stars.star2, stars.star3 }.Select(s => s.GetComponent<Image>().sprite.name));
        Assert.Equal(0, Card(0).GetComponentInChildren<starscript>().number_stars);
        Assert.False(StarShown(Card(0), 1));

        // The right arrow on card 0 selects level 1, and the camera takes palette row 1, column 0.
        Do("click level_0/right_button", "run 1");
        Assert.Equal(1, Find<manager_scroll>("scroolrectall").this_level_selected);
        Assert.True(Find<Camera>("Main Camera").backgroundColor == (Color)loadallcolors.co[1, 0]);
        Do("click info_button");
        Assert.Equal("Total Attemps : 7", Text("attempts_level_stats"));
        Assert.Equal("normal : 40%", Text("normale_level_stats"));
        Do("click close_info", "click level_1/left_button", "run 1");
        Assert.Equal(0, Find<manager_scroll>("scroolrectall").this_level_selected);

        // The first Escape closes how to play and stays in scene 2; the second goes back to scene
        // 1.
        Do("click how_to_play_button", "key Escape");
        Assert.False(GameObject.Find("how_to_play"));
        Assert.Equal(2, Host.ActiveScene);
        Do("key Escape", "run 0.1");
        Assert.Equal(1, Host.ActiveScene);
        Do("load 2", "click level_2/button_go_level", "run 0.1");
        // Level 2 opens scene 6, in line with level 0 in scene 4 and level 1 in scene 5 in the
        // other tests.
        Assert.Equal(6, Host.ActiveScene);
        Assert.Equal(2, game_manager.index_level_selection);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Every_eighth_visit_shows_an_interstitial_and_resets_the_counter()
    {
        Do("run 3");
        // Seven visits show no ad; the eighth shows one and sets the counter back to 0, and the
        // ninth only raises it to 1.
        for (int visit = 1; visit <= 7; visit++) Do("load 2");
        Assert.Equal(0, admob.Admob.Instance().interstitialsShown);
        Do("load 2");
        Assert.Equal(1, admob.Admob.Instance().interstitialsShown);
        Assert.Equal(0, game_manager.all_paremetres.ads_select_level);
        Do("load 2");
        Assert.Equal(1, admob.Admob.Instance().interstitialsShown);
        Assert.Equal(1, game_manager.all_paremetres.ads_select_level);
    }
}
