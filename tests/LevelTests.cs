/*
 * Plays level 4 once through every movement mode, then through deaths. It checks physics values,
 * sprites, colliders, collected coins and stars, and jump and attempt counts in memory and on
 * disk. It also checks the loss panel and the interstitial counter. X and Body find the player on
 * each read, so they follow the current scene's player.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    static float X => Player.transform.position.x;
    static Rigidbody2D Body => Player.GetComponent<Rigidbody2D>();

    [Fact]
    public void A_run_scrolls_jumps_on_tap_collects_and_takes_every_portal()
    {
        Do("run 3", "load 4", "run 0.2");
        // The player is still idle 0.2 seconds after loading and running by 0.7.
        Assert.False(Player.play);
        Do("run 0.5");
        Assert.True(Player.play);
        Assert.Equal("attempt 1", Text("attempt"));
        Do("run 1");
        Assert.True(Find<levels_manager>("main").barline.fillAmount > 0.05f);
        // The camera leads the player by 3.13 units in x.
        Assert.Equal(Player.transform.position.x + 3.13f, Find<Camera>("Main Camera").transform.position.x, 2);

        JumpAt(22.5f);
        // One frame after the tap the player moves up faster than 5. It tilts past 10 degrees in
        // the air, then lands on a multiple of 90.
        Host.Frame();
        Assert.True(Body.velocity.y > 5 && Player.jumped);
        RunUntil(() => Player.transform.eulerAngles.z > 10);
        RunUntil(() => Player.isground && !Player.jumped);
        Assert.Equal(0, Player.transform.eulerAngles.z % 90, 3);
        Assert.Equal(1, game_manager.all_stats.total_jumps);
        Assert.Equal(1, game_manager.nombre_jump_in_level);
        Assert.Equal(1, game_manager.all_levels[0].jumps);
        stats_all saved = null;
        // Reading the stats file back shows the jump was written, not only counted in memory.
        saveloadmanager.load_stats_all(ref saved);
        Assert.Equal(1, saved.total_jumps);

        // The jump at 27.6 clears the enemy: by x 34 the player is alive with 12 coins, and coin3
        // is gone.
        JumpAt(27.6f);
        RunUntil(() => X > 34);
        Assert.False(game_manager.char_is_destroy);
        Assert.Equal(12, Player.coinvar);
        Assert.Null(GameObject.Find("coin3"));

        RunUntil(() => Player.typejump == 1);
        Assert.Equal((2.65f, 4.85f), (Body.gravityScale, Body.mass));
        Assert.True(Player.GetComponent<BoxCollider2D>().enabled && !Player.GetComponent<PolygonCollider2D>().enabled);
        Assert.Equal("textures/char/charachtere_fly", Player.GetComponent<SpriteRenderer>().sprite.name);
        float y = Player.transform.position.y;
        // With its flag set, Host.Run makes the flyer rise more than one unit in half a second;
        // without it, the vertical velocity turns negative.
        Host.Run(0.5f, true);
        Assert.True(Player.transform.position.y > y + 1);
        Host.Run(0.5f);
        Assert.True(Body.velocity.y < 0);

        RunUntil(() => Player.typejump == 2);
        // Mode 2 flips gravity to -6, and landing is then read from isground2.
        Assert.Equal(-6, Body.gravityScale);
        RunUntil(() => Player.isground2);
        RunUntil(() => X > 92);
        Assert.Equal(3, Player.coinstars);
        Assert.Null(GameObject.Find("star2"));

        RunUntil(() => Player.typejump == 4);
        // Mode 4 swaps the box collider for the polygon one. With the flag set the player points
        // at 45 degrees with equal x and y velocity, and released it turns to 315.
        Assert.True(Player.GetComponent<PolygonCollider2D>().enabled && !Player.GetComponent<BoxCollider2D>().enabled);
        Host.Run(0.2f, true);
        Assert.Equal(45, Player.transform.eulerAngles.z, 1);
        Assert.Equal(Body.velocity.x, Body.velocity.y, 2);
        Host.Run(0.1f);
        Assert.Equal(315, Player.transform.eulerAngles.z, 1);

        RunUntil(() => Player.typejump == 3);
        // One frame after mode 3 starts, the player's speed is 11 and force 2000, and the camera's
        // speed matches at 11.
        Host.Frame();
        Assert.Equal((11f, 2000f), (Player.speedmode3, Player.forcemode3));
        Assert.Equal(11, Find<cameramovement>("Main Camera").speed);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void The_enemy_ends_the_run_then_the_level_restarts_or_shows_the_loss_panel()
    {
        Do("run 3", "load 4");
        RunUntil(() => game_manager.char_is_destroy);
        // The first death plays the death clip and shows no pause. After 1.2 seconds, repeat_auto
        // restarts the run as attempt 2 and raises ads_into_level to 1.
        Assert.Equal("death", Find<AudioSource>("Audio Source efx").clip.name);
        Assert.False(GameObject.Find("pause"));
        Do("run 1.2");
        Assert.Equal("attempt 2", Text("attempt"));
        Assert.Equal(2, game_manager.all_levels[0].attemps);
        Assert.Equal(2, game_manager.all_stats.total_attempts);
        Assert.Equal(1, game_manager.all_paremetres.ads_into_level);

        // With repeat_auto off, the loss panel shows instead. ads_into_level at -5 keeps this
        // death from showing an ad, which the zero count confirms.
        game_manager.all_paremetres.repeat_auto = false;
        game_manager.all_paremetres.ads_into_level = -5;
        RunUntil(() => game_manager.char_is_destroy);
        Do("run 1.6");
        Assert.Equal(4, Host.ActiveScene);
        Assert.Equal("Attempt :   2", Text("attempts_text"));
        Assert.Equal("jumps :   0", Text("jumps_text"));
        Assert.StartsWith("time :   00 : ", Text("times_text"));
        // 12 coins and 3 stars of the course, by the progress reached.
        Assert.Equal("point :   " + ((int)(Find<levels_manager>("main").barline.fillAmount * (12 * 50 + 3 * 150))).ToString("D4"), Text("points_text"));
        Assert.Equal(Find<levels_manager>("main").barline.fillAmount, Find<UnityEngine.UI.Image>("fill_bar_normale").fillAmount);
        Assert.Equal(0, admob.Admob.Instance().interstitialsShown);

        Do("click replay", "run 0.1");
        Assert.Equal("attempt 3", Text("attempt"));
        game_manager.all_paremetres.repeat_auto = true;
        // With the counter at 1, this death shows an interstitial and resets it to 0, and the
        // no_complet_level panel appears although repeat_auto is back on.
        game_manager.all_paremetres.ads_into_level = 1;
        RunUntil(() => game_manager.char_is_destroy);
        Do("run 1.6");
        Assert.Equal(1, admob.Admob.Instance().interstitialsShown);
        Assert.Equal(0, game_manager.all_paremetres.ads_into_level);
        Assert.True(GameObject.Find("no_complet_level"));
        Assert.Empty(Host.errors);
    }
}
