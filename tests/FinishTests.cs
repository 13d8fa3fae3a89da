/*
 * Plays level 4 to its finish twice. The first run checks the vacuum pull, the win screen's texts
 * and effects, and what replay saves. The second checks that coins add up while stars stay, and
 * that the menu button and a relaunch keep the totals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FinishTests : GameTest
{
    /// <summary>
    /// Counts direct children of the effect object named as the prefab plus "(Clone)", the name
    /// Unity gives instantiated copies; the effect object is looked up again for each child.
    /// </summary>
    static int Clones(string effect, string prefab) =>
        Enumerable.Range(0, GameObject.Find(effect).transform.childCount).Count(i => GameObject.Find(effect).transform.GetChild(i).name == prefab + "(Clone)");

    /// <summary>
    /// Jumping at 27.6 clears the enemy, and the wait ends once the final vacuum has caught the
    /// player.
    /// </summary>
    void Win()
    {
        JumpAt(27.6f);
        RunUntil(() => Find<vacuum_char>("final_vacuum").is_vacuum);
    }

    [Fact]
    public void The_finish_pulls_the_player_in_shows_the_win_screen_and_saves_stars_coins_and_points()
    {
        Do("run 3", "load 4");
        Win();
        float y = Player.transform.position.y, angle = Player.transform.eulerAngles.z;
        Do("run 0.2");
        Assert.True(Player.transform.position.y > y);
        Assert.NotEqual(angle, Player.transform.eulerAngles.z);
        RunUntil(() => Find<top_right>("top_right").iswin);
        Host.Frame();
        // One frame after the win, the camera's horizontal velocity is 0.
        Assert.Equal(0, Find<Camera>("Main Camera").GetComponent<Rigidbody2D>().velocity.x);

        float bar = Find<levels_manager>("main").barline.fillAmount;
        RunUntil(() => GameObject.Find("star3") != null, 10);
        Assert.Equal("Attempt :   1", Text("attempts_text"));
        Assert.Equal("jumps :   1", Text("jumps_text"));
        // The expected time comes from the bar read at the win: a fill of 0.5 gives 30 seconds and
        // "00 : 30".
        int seconds = (int)(60 * bar);
        Assert.Equal($"time :   {seconds / 60:00} : {seconds % 60:00}", Text("times_text"));
        Assert.True(GameObject.Find("star1") && GameObject.Find("star2"));
        Do("run 5");
        // Five seconds later the win effects have made 21 flashes, 5 round lines and 15 line
        // flashes.
        Assert.Equal((21, 5, 15), (Clones("flashes", "flash_sprite"), Clones("round_lines", "round_line"), Clones("flash_lines", "line_flash")));
        Assert.True(GameObject.Find("roundfinal"));

        Do("click replay", "run 0.1");
        Assert.Equal(4, Host.ActiveScene);
        Assert.Equal("attempt 1", Text("attempt"));
        Assert.Equal((0, 0), (game_manager.nombre_jump_in_level, game_manager.secound));
        // 3 stars at 150 and 12 coins at 50 give 1050 points.
        Assert.Equal(3 * 150 + 12 * 50, game_manager.all_paremetres.total_point);
        Assert.Equal((3, 12, bar), (game_manager.all_levels[0].stars, game_manager.all_levels[0].coins, game_manager.all_levels[0].complet_level_normale));
        Assert.Equal((3, 12), (game_manager.all_stats.total_stars, game_manager.all_stats.total_coins));

        Win();
        RunUntil(() => GameObject.Find("menu") != null, 10);
        Do("click menu", "run 0.1");
        Assert.Equal(2, Host.ActiveScene);
        // The second win adds 12 more coins but no stars: 450 + 24 × 50 = 1650.
        Assert.Equal(3 * 150 + 24 * 50, game_manager.all_paremetres.total_point);
        Assert.Equal((3, 24), (game_manager.all_levels[0].stars, game_manager.all_levels[0].coins));
        Assert.Equal((3, 24), (game_manager.all_stats.total_stars, game_manager.all_stats.total_coins));
        Launch();
        // After Launch resets static values, the same total proves it was read from the save.
        Assert.Equal(3 * 150 + 24 * 50, game_manager.all_paremetres.total_point);
        Assert.Empty(Host.errors);
    }
}
