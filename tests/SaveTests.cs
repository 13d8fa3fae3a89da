/*
 * Checks the first start in an empty data folder. It writes both save files with the default
 * levels, characters, achievements and settings. Values saved through save and save_all_stats are
 * then read back after a relaunch.
 */
using System.IO;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void First_start_writes_the_defaults_and_the_next_start_reads_back_what_was_saved()
    {
        Assert.Empty(UnityEngine.Host.errors);
        Assert.True(File.Exists(Path.Combine(data, "jsdhfjhsvzr2s5sf5b.txt")));
        Assert.True(File.Exists(Path.Combine(data, "7a8l9l5_7s2t3a4t1s.txt")));
        Assert.Equal(8, game_manager.all_levels.Count);
        Assert.Equal(14, game_manager.all_char.Count);
        Assert.Equal(new[] { "open", "close" }, new[] { game_manager.all_char[0].type, game_manager.all_char[1].type_fly });
        Assert.Equal(1500, game_manager.all_char[1].price);
        Assert.Equal(70000, game_manager.all_char[13].price);
        Assert.Equal(24, game_manager.all_achievement.Count);
        Assert.Equal("Very close to...", game_manager.all_achievement[23].title);
        Assert.Equal(0.5f, game_manager.all_paremetres.volume_music);
        Assert.True(game_manager.all_paremetres.repeat_auto);

        // Level and parameter changes go through save and the jump count through save_all_stats.
        // Launch resets static fields to their first values, so the checks below pass only by
        // reading the files.
        game_manager.all_levels[2].stars = 3;
        game_manager.all_levels[2].complet_level_normale = 0.4f;
        game_manager.all_paremetres.total_point = 700;
        game_manager.save();
        game_manager.all_stats.total_jumps = 12;
        game_manager.save_all_stats();
        Launch();

        Assert.Equal(3, game_manager.all_levels[2].stars);
        Assert.Equal(0.4f, game_manager.all_levels[2].complet_level_normale);
        Assert.Equal(700, game_manager.all_paremetres.total_point);
        // inter_point also takes the loaded total of 700.
        Assert.Equal(700, game_manager.inter_point);
        Assert.Equal(12, game_manager.all_stats.total_jumps);
        // A default that was never changed comes back the same after the reload.
        Assert.Equal(1500, game_manager.all_char[1].price);
    }
}
