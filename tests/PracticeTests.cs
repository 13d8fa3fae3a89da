/*
 * Checks practice mode in level 5. Switching it on swaps the music and shows the checkpoint
 * canvas, and checkpoints go into game_manager.checkpoint_level. After a death, the last
 * checkpoint is restored. The delete button removes checkpoints, and leaving restores the level
 * music and the practice button. In fly mode, the first checkpoint is taken at the switch and
 * later ones come by distance. Finishing shows the practice result.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PracticeTests : GameTest
{
    /// <summary>
    /// One icon clone is expected per checkpoint placed.
    /// </summary>
    static int Icons => Host.SceneObjects().Count(g => g.name == "checkpoint_icon(Clone)");
    static checkpoint_list Last => game_manager.checkpoint_level[game_manager.checkpoint_level.Count - 1];

    [Fact]
    public void Practice_places_checkpoints_restores_the_last_after_a_death_and_deletes_them()
    {
        Do("run 3", "load 5", "run 1.5", "click practice_switch");
        Assert.True(game_manager.is_checkpoint);
        Assert.True(GameObject.Find("convas_checkpoint"));
        Assert.False(GameObject.Find("practice"));
        AudioSource music = Find<AudioSource>("Audio Source music");
        Assert.Equal("practice music", music.clip.name);
        // The practice music starts over: fewer than 44100 samples, one second at 44.1 kHz.
        Assert.True(music.isPlaying && music.timeSamples < 44100);
        // The bar shows the saved normal-mode progress of level 1, to two decimals.
        Assert.Equal(Find<levels_manager>("main").barline.fillAmount, game_manager.all_levels[1].complet_level_normale, 2);
        Assert.Empty(game_manager.checkpoint_level);

        JumpAt(22.5f);
        // A checkpoint is recorded within 2 seconds of the jump at 22.5, at the player's x.
        RunUntil(() => game_manager.checkpoint_level.Count == 1, 2);
        Assert.Equal(1, Icons);
        Assert.Equal(Player.transform.position.x, Last.postion.x, 1);
        checkpoint_list saved = Last;

        RunUntil(() => game_manager.char_is_destroy);
        // Within 2 seconds the run resumes in scene 5. The player is at most 0.2 ahead of the
        // checkpoint, in mode 0, with its bar, the 3.13 camera lead and music at least at the
        // checkpoint's sample.
        RunUntil(() => !game_manager.char_is_destroy, 2);
        Assert.Equal(5, Host.ActiveScene);
        Assert.InRange(Player.transform.position.x, saved.postion.x, saved.postion.x + 0.2f);
        Assert.Equal(0, Player.typejump);
        Assert.Equal(saved.barline_nombre, Find<levels_manager>("main").barline.fillAmount, 2);
        Assert.Equal(Player.transform.position.x + 3.13f, Find<Camera>("Main Camera").transform.position.x, 1);
        Assert.False(GameObject.Find("black_scene"));
        Assert.True(Player.play);
        Assert.True(Find<AudioSource>("Audio Source music").timeSamples >= saved.checkpoint_secound_music);
        Assert.Equal(1, Icons);

        Do("click delete_checkpoint");
        Assert.Empty(game_manager.checkpoint_level);
        // Deleting with no checkpoints left only logs the message.
        Do("click delete_checkpoint");
        Assert.Equal("no index checkpoint !!!", Host.log.Last());

        Do("click leave_practice", "run 0.1");
        Assert.False(game_manager.is_checkpoint);
        Assert.Equal(5, Host.ActiveScene);
        Assert.True(GameObject.Find("practice"));
        Assert.Equal("level music 1", Find<AudioSource>("Audio Source music").clip.name);
        // Leaving keeps a practice progress above zero for level 1.
        Assert.True(game_manager.all_levels[1].complet_level_checkpoint > 0);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Practice_in_fly_mode_checkpoints_at_once_and_by_distance_and_finishes_on_the_practice_screen()
    {
        Do("run 3", "load 5");
        JumpAt(27.6f);
        RunUntil(() => Player.typejump == 1);
        Do("click practice_switch");
        // Switching while flying records a checkpoint at once with type 1; the next, within 3
        // seconds, lies about 16 units further on.
        Assert.Single(game_manager.checkpoint_level);
        Assert.Equal(1, Last.type_char);
        float first = Last.postion.x;
        RunUntil(() => game_manager.checkpoint_level.Count == 2, 3);
        Assert.Equal(1, Last.type_char);
        Assert.Equal(first + 16, Last.postion.x, 0);

        RunUntil(() => GameObject.Find("complete_practice_level") != null, 30);
        Host.Frame();
        Assert.Equal("practice", Find<UnityEngine.UI.Image>("practice_sprite").sprite.name);
        // The practice run's time is counted once.
        int seconds = (int)Find<AudioSource>("Audio Source music").clip.length;
        Assert.Equal($"time :   {seconds / 60:00} : {seconds % 60:00}", Find<iswin_csharp2>("iswin").complete_practice_level.transform.Find("times_text").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Empty(game_manager.checkpoint_level);
        // Finishing clears the checkpoints and sets the level's practice progress to 1.
        Assert.Equal(1f, game_manager.all_levels[1].complet_level_checkpoint);
        Assert.Empty(Host.errors);
    }
}
