/*
 * Checks level decoration over three runs. The first covers palette colours on the camera, back
 * boxes and UI, the two floor tile sets that swap halves as the movement mode changes, a palette
 * change, a colour tile and the camera flip. The second covers background placement for each
 * screen width, and low effects mode. The third loads a test-mode level, whose fixed colours and
 * sprites replace the palette, and whose death leaves both save files byte for byte as they were.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DecorTests : GameTest
{
    /// <summary>
    /// Row selects a colour set and column a role: column 0 is used for the camera and back boxes,
    /// 1 for the enemy box and 2 for the platform box.
    /// </summary>
    static Color Palette(int row, int column) => loadallcolors.co[row, column];
    static Camera Cam => Find<Camera>("Main Camera");
    static float X => Player.transform.position.x;

    [Fact]
    public void Colours_edge_animations_camera_flip_and_floor_tiles_follow_the_level()
    {
        Do("run 3", "load 4", "run 0.1");
        Assert.True(Cam.backgroundColor == Palette(0, 0));
        Assert.True(GameObject.FindGameObjectsWithTag("backbox").All(b => b.GetComponent<SpriteRenderer>().color == Palette(0, 0)));
        Assert.True(Find<SpriteRenderer>("enemy_box").color == Palette(0, 1));
        Assert.True(Find<Image>("flash_box").color == Palette(0, 0) && Find<Image>("plat_box").color == Palette(0, 2));

        platforme_movement decor = Find<platforme_movement>("platforme");
        animation_platforme looping = Find<animation_platforme>("animation_platforme");
        // Tile 1's x is taken before the platform run, so the later check can show the looping
        // tiles advanced at least 37.6 units.
        float firstTile = looping.box[1].transform.position.x;
        Assert.True(decor.box.Take(8).All(b => b.activeSelf) && decor.box.Skip(8).All(b => !b.activeSelf));

        Transform platform = GameObject.Find("platform").transform;
        // The jump at 27.6 lets the player reach the platform, which must shrink below 0.2 in x
        // and then grow back to full size before the run goes on.
        JumpAt(27.6f);
        RunUntil(() => platform.localScale.x < 0.2f);
        RunUntil(() => platform.localScale.x > 0.99f);
        Assert.True(looping.box[1].transform.position.x >= firstTile + 37.6f);

        RunUntil(() => Player.typejump == 2 && Player.isground2);
        // One more frame after landing in mode 2 lets the tile swap show: the first eight boxes of
        // both sets go inactive, the rest active, and the platform object is gone.
        Host.Frame();
        Assert.True(decor.box.Take(8).All(b => !b.activeSelf) && decor.box.Skip(8).All(b => b.activeSelf));
        Assert.True(looping.box.Take(8).All(b => !b.activeSelf) && looping.box.Skip(8).All(b => b.activeSelf));
        Assert.Null(GameObject.Find("platform"));
        RunUntil(() => Player.typejump == 4);
        // Mode 4 turns every box of both sets back on.
        Host.Frame();
        Assert.True(decor.box.All(b => b.activeSelf) && looping.box.All(b => b.activeSelf));

        RunUntil(() => Find<change_color_cam>("changecolorload").chacol);
        // The colour change targets palette row 12, so once chacol clears, within 3 seconds, the
        // camera shows row 12, column 0.
        Assert.Equal(12, Find<change_color_cam>("changecolorload").index);
        RunUntil(() => !Find<change_color_cam>("changecolorload").chacol, 3);
        Assert.True(Cam.backgroundColor == Palette(12, 0));

        RunUntil(() => X > 140);
        Transform tile = GameObject.Find("color_tile").transform;
        // The colour tile reached past x 140 uses row 14 for its back box and its particles.
        Assert.True(tile.Find("backbox").GetComponent<SpriteRenderer>().color == Palette(14, 0));
        ParticleSystem particles = tile.Find("Particle System").GetComponent<ParticleSystem>();
        Assert.True(particles.emission.enabled && particles.startColor == Palette(14, 0));
        // The direction portal grown back at the right edge ends its animation.
        direction_cam_mouvement portal = Find<direction_cam_mouvement>("invert_direction");
        RunUntil(() => !portal.to_up, 0.5f);

        // is_invert rises and then clears within 3 seconds, leaving the camera turned 180 degrees
        // in y; is_return then turns it back to 0.
        RunUntil(() => Find<invertcamera>("Main Camera").is_invert);
        RunUntil(() => !Find<invertcamera>("Main Camera").is_invert, 3);
        Assert.Equal(180, Cam.transform.eulerAngles.y, 1);
        Assert.Equal(-1, GameObject.Find("iswin").transform.GetChild(4).position.z);
        RunUntil(() => Find<invertcamera>("Main Camera").is_return);
        RunUntil(() => !Find<invertcamera>("Main Camera").is_return, 3);
        Assert.Equal(0, Cam.transform.eulerAngles.y, 1);
        // Its fade and shrink on the way out end too.
        RunUntil(() => !portal.to_zero, 1.5f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Backgrounds_take_their_places_for_the_screen_and_low_effects_drop_layers_and_motion()
    {
        // Each band pairs a screen width, with height 1000, and the x the background's first child
        // must take. The level is reloaded per width because placement happens on load: 2000 gives
        // 13, 1780 gives 12, 1600 gives 8 and 1500 gives 11.
        var bands = new (int width, float x0)[] { (2000, 13f), (1780, 12f), (1600, 8f), (1500, 11f) };
        foreach (var (width, x0) in bands)
        {
            Screen.width = width;
            Screen.height = 1000;
            Do("load 4");
            Transform background = GameObject.Find("background1(Clone)").transform;
            Assert.Equal(x0, background.GetChild(0).localPosition.x);
            Assert.Equal(5, background.childCount);
        }
        float angle = GameObject.Find("layer0").transform.eulerAngles.z;
        Do("run 0.5");
        // With full effects, layer0 turns within half a second.
        Assert.NotEqual(angle, GameObject.Find("layer0").transform.eulerAngles.z);

        // low_effect is saved before reloading, so the load reads it: the background keeps 2
        // children instead of 5, and the platform stays at scale 1 past x 46.
        game_manager.low_effect = true;
        game_manager.save();
        Do("load 4", "run 0.1");
        Assert.Equal(2, GameObject.Find("background1(Clone)").transform.childCount);
        Transform platform = GameObject.Find("platform").transform;
        JumpAt(27.6f);
        RunUntil(() => X > 46);
        Assert.Equal(1f, platform.localScale.x);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void A_test_mode_level_hides_its_canvases_uses_the_test_colours_and_sprites_and_saves_nothing()
    {
        Do("run 3");
        // Both save files are read before the test level loads, so their bytes can be compared
        // after its death.
        byte[] progress = File.ReadAllBytes(Path.Combine(data, "jsdhfjhsvzr2s5sf5b.txt"));
        byte[] stats = File.ReadAllBytes(Path.Combine(data, "7a8l9l5_7s2t3a4t1s.txt"));
        Do("load 5 test", "run 0.1");
        Assert.True(Find<test_mode_scenes>("main").testmode);
        // The chain yields null only if all three canvases are absent.
        Assert.Null(GameObject.Find("Canvas_attempt") ?? GameObject.Find("Canvas_pause") ?? GameObject.Find("Canvas_win_&_no"));
        // Fixed values, not palette rows, are expected in test mode.
        Assert.True(Cam.backgroundColor == (Color)new Color32(20, 40, 60, 255));
        Assert.True(Find<SpriteRenderer>("enemy_box").color == (Color)new Color32(200, 100, 0, 255));
        Assert.Equal("textures/char/charactere-test", Player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("test music", Find<AudioSource>("Audio Source music").clip.name);

        JumpAt(22.5f);
        RunUntil(() => game_manager.char_is_destroy);
        Do("run 2");
        // Two seconds after the death the same scene, 5, is still active, and neither file has
        // changed.
        Assert.Equal(5, Host.ActiveScene);
        Assert.Equal(progress, File.ReadAllBytes(Path.Combine(data, "jsdhfjhsvzr2s5sf5b.txt")));
        Assert.Equal(stats, File.ReadAllBytes(Path.Combine(data, "7a8l9l5_7s2t3a4t1s.txt")));
        Assert.Empty(Host.errors);
    }
}
