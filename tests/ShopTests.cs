/*
 * Two end-to-end shop tests. Each seeds a point total and saves it before Launch, drives the UI
 * through Do command strings, then asserts on labels, panels, button colours and game_manager
 * state. The first covers buying a jump character, a refused unlock, and keeping the purchase
 * after a relaunch; the second covers the jump/fly switch and the order in which Escape closes
 * things.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Looked up by name on every use, so it always points at whichever carousel is currently
    /// loaded.
    /// </summary>
    static Transform Carousel => GameObject.Find("scroolrectall").transform;

    [Fact]
    public void Characters_are_chosen_and_unlocked_with_points_and_refused_when_points_are_short()
    {
        // Saving before Launch makes the launched game start from this total.
        game_manager.all_paremetres.total_point = 2000;
        game_manager.save();
        Launch();
        Do("run 3", "load 3", "run 0.5");
        Assert.Equal("2000", Text("text_point"));
        // Child 1 is locked and shows its 1500 price, while child 0's label is hidden.
        Assert.Equal("1500", Carousel.GetChild(1).Find("Text").GetComponent<Text>().text);
        Assert.False(Carousel.GetChild(0).Find("Text").gameObject.activeSelf);
        Assert.True(Find<Image>("select_button").color == Color.green);

        Do("click right_button", "run 1", "click select_button");
        Assert.True(GameObject.Find("unlock_panel"));
        Assert.False(GameObject.Find("switch_panel"));
        Assert.Equal("1500 point \n to unlock this jump char", Text("text-unlock"));
        Do("click unlock_button", "run 0.2");
        // 2000 minus the 1500 price leaves 500.
        Assert.Equal(500, game_manager.all_paremetres.total_point);
        Assert.Equal("open", game_manager.all_char[1].type);
        Assert.Equal(1, game_manager.all_paremetres.index_char);
        Assert.False(Carousel.GetChild(1).Find("Text").gameObject.activeSelf);
        Assert.True(Find<Image>("select_button").color == Color.green);
        Assert.False(GameObject.Find("unlock_panel"));

        // Three more right clicks move from index 1 to index 4, which cannot be afforded or
        // selected.
        Do("click right_button", "run 1", "click right_button", "run 1", "click right_button", "run 1");
        Assert.Equal(4, Find<char_scroll_manager>("scroolrectall").this_level_selected);
        Assert.False(Find<Button>("select_button").interactable);
        // Calling unlock directly, bypassing the disabled button, still leaves 500 points and
        // character 4 closed.
        Do("call scroolrectall unlock_char_onclick");
        Assert.Equal(500, game_manager.all_paremetres.total_point);
        Assert.Equal("close", game_manager.all_char[4].type);

        // Relaunching after Escape checks that the purchase and selection were saved.
        Do("key Escape", "run 0.1");
        Launch();
        Assert.Equal(500, game_manager.all_paremetres.total_point);
        Assert.Equal("open", game_manager.all_char[1].type);
        Assert.Equal(1, game_manager.all_paremetres.index_char);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void The_switch_swaps_the_carousels_and_back_closes_the_unlock_panel_first()
    {
        game_manager.all_paremetres.total_point = 5000;
        game_manager.save();
        Launch();
        Do("run 3", "load 3", "run 0.5", "click fly_switch", "run 0.5");
        Assert.False(GameObject.Find("panel_jump"));
        Assert.True(Find<Image>("fly_switch").color == Color.green);
        Assert.True(Find<Image>("jump_switch").color == (Color)new Color32(209, 0, 255, 255));
        Assert.NotNull(Find<char_fly_scroll_manager>("scroolrectall"));

        Do("click select_button");
        Assert.Equal(0, game_manager.all_paremetres.index_char_fly);
        Do("click right_button", "run 1", "click select_button");
        Assert.Equal("1500 point \n to unlock this \n fly char", Text("text-unlock"));
        // The first Escape closes only the unlock panel and stays in scene 3; after switching back
        // to jump, the next Escape leaves for scene 1.
        Do("key Escape");
        Assert.False(GameObject.Find("unlock_panel"));
        Assert.True(GameObject.Find("switch_panel"));
        Assert.Equal(3, Host.ActiveScene);
        Do("click jump_switch", "key Escape", "run 0.1");
        Assert.True(GameObject.Find("panel_jump") == null && Host.ActiveScene == 1);
        Assert.Empty(Host.errors);
    }
}
