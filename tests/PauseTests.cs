/*
 * Checks Escape during level 4. It pauses: time and audio stop, the banner shows, and resume
 * applies the sliders' volumes and hides the banner. Escape does not pause while the player is
 * vacuumed or dying. Pressing it twice leaves for scene 2 with time running again.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
    static float Bar => Find<levels_manager>("main").barline.fillAmount;

    [Fact]
    public void Back_pauses_resume_restores_and_back_again_leaves_but_not_while_dying_or_vacuumed()
    {
        Do("run 3", "load 4", "run 2");
        AudioSource music = Find<AudioSource>("Audio Source music");
        Assert.True(music.isPlaying);
        Do("key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.False(music.isPlaying || Find<AudioSource>("Audio Source efx").isPlaying);
        Assert.True(GameObject.Find("pause_panel"));
        Assert.True(admob.Admob.Instance().bannerShown);
        float bar = Bar, x = Player.transform.position.x;
        // A second of frames while paused must leave the bar and the player's x unchanged.
        Do("run 1");
        Assert.Equal((bar, x), (Bar, Player.transform.position.x));

        Do("set music_slider 0.4", "set efx_slider 0.7", "click resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal((0.4f, 0.7f), (music.volume, Find<AudioSource>("Audio Source efx").volume));
        Assert.False(GameObject.Find("pause_panel"));
        Assert.False(admob.Admob.Instance().bannerShown);
        Do("run 0.5");
        // After resuming, the bar and the player both move on again, the player by more than 3
        // units in half a second.
        Assert.True(Bar > bar && Player.transform.position.x > x + 3);

        JumpAt(27.6f);
        RunUntil(() => Find<vacuum_char>("final_vacuum").is_vacuum);
        // During the vacuum, Escape leaves time running, and after the death it opens no pause
        // panel.
        Do("key Escape");
        Assert.Equal(1, Time.timeScale);
        RunUntil(() => game_manager.char_is_destroy);
        Do("key Escape");
        Assert.False(GameObject.Find("pause_panel"));

        // Pause, then Escape again, leaves for scene 2 with timeScale back at 1.
        Do("load 4", "run 2", "key Escape", "key Escape", "run 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Host.ActiveScene);
        Assert.Empty(Host.errors);
    }
}
