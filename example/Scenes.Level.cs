/*
 * Builds one level scene in an order that matters, because later steps look up by name what
 * earlier ones made: the player, then the camera with the floor and ceiling wired into the
 * player's controleur, then the canvases, then main, whose levels_manager reads those canvases,
 * then the course, whose tagged coins and stars set the point total, and last the finish with its
 * win and loss screens calling back into levels_manager. Pieces take their x from course and their
 * height from FloorTop and CeilingBottom.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>Where the course's pieces stand along x; the player starts at -4 and runs at 8.5
    /// a second once the fade is over.</summary>
    public static readonly Dictionary<string, float> course = new Dictionary<string, float>
    {
        ["coins"] = 6, ["jump pad"] = 20, ["enemy"] = 30, ["jumpinworld"] = 40, ["stars"] = 46,
        ["flymode"] = 52, ["platform"] = 58, ["simplejumpmode"] = 72, ["modejumpminor"] = 80, ["back to jump"] = 96,
        ["modezigzage"] = 104, ["back from zigzag"] = 116, ["speed"] = 122, ["colour"] = 126, ["after speed"] = 134, ["tile"] = 139,
        ["invert_direction"] = 144, ["simple_direction"] = 152, ["vacuum"] = 164, ["iswin"] = 172, ["target"] = 178,
    };

    /// <summary>
    /// The floor's top edge and the ceiling's bottom edge in world y; the space between is 9.2 high
    /// with its middle at 3, where the portals stand.
    /// </summary>
    const float FloorTop = -1.6f, CeilingBottom = 7.6f;

    /// <summary>Scenes 4 to 11: one level layout. Its music is the scene's clip of
    /// audio_char_manager; the Audio Sources come from scene 0.</summary>
    static void Level()
    {
        Obj("loadallcolors").Add<loadallcolors>();
        // LevelCamera hands the floor and ceiling to this player's controleur, and Canvases looks
        // up the Main Camera that LevelCamera makes, so these run in this order.
        GameObject player = Player();
        GameObject cam = LevelCamera(player);
        Canvases(out GameObject winCanvas, out Image barline);
        GameObject main = LevelMain(player, barline);
        Course();
        // The points the course can give, as levels_manager counts them on a win.
        main.GetComponent<levels_manager>().point_in_all_level =
            GameObject.FindGameObjectsWithTag("cointag").Length * 50 + GameObject.FindGameObjectsWithTag("coinstarstag").Length * 150;
        Win(winCanvas, main, player);
        // Canvas_pause is found by name, so it must already exist; Canvases made it.
        Obj("return_manager").Add<return_manager_level>(r => r.pause = GameObject.Find("Canvas_pause"));
        GameObject black = Ui("black_scene", Ui("Canvas_black").transform);
        black.Add<Image>(i => i.color = Color.black);
        black.Add<black_scene>();
    }

    /// <summary>char, tagged Player, under a parent body, with the objects its inspector holds.</summary>
    static GameObject Player()
    {
        // The parent, at x -4 and y -1.1, has no gravity, so only the char child below falls, with
        // gravity 6.
        GameObject parent = Obj("player", null, null, -4f, FloorTop + 0.5f);
        parent.Add<Rigidbody2D>(b => b.gravityScale = 0);
        // This tagged child, not the parent, is what Player returns and what the rest of the build
        // treats as the player.
        GameObject character = Obj("char", parent.transform, "Player");
        character.Add<Rigidbody2D>(b => b.gravityScale = 6);
        character.Box(1.08f, 1.08f, false);
        character.Add<PolygonCollider2D>();
        character.Add<SpriteRenderer>();
        GameObject sprite = Obj("sprite", character.transform);
        sprite.Add<SpriteRenderer>();
        Obj("char_small", sprite.transform).Add<SpriteRenderer>();
        // Makes a particle child of char, with an Animator when asked; four of the six below have
        // none.
        GameObject Particle(string name, bool animator)
        {
            GameObject p = Obj(name, character.transform);
            p.Add<ParticleSystem>();
            if (animator) p.Add<Animator>();
            return p;
        }
        character.Add<controleur>(c =>
        {
            c.typejump = 0;
            c.particle_flymode = Particle("particle_flymode", false);
            c.particlechar0 = Particle("particlechar0", false);
            c.particlechar1 = Particle("particlechar1", true);
            c.particlechar2 = Particle("particlechar2", true);
            c.particlecharjump0 = Particle("particlecharjump0", false);
            c.ps_flam_fly = Particle("ps_flam_fly", false);
        });
        character.Add<charanimationrotation>();
        GameObject follower = Obj("particle_follower");
        // The follower sits at the top level, not under the player, and reaches char through
        // charcterre; its flam child is made inside the inspector step.
        follower.Add<particleScript>(p => { p.charcterre = character; p.flam = Obj("flam", follower.transform); });
        return character;
    }

    /// <summary>The Main Camera with its body, the floor and ceiling it carries along, its edge
    /// sensor, the win stop, the floor tiles and the backgrounds.</summary>
    static GameObject LevelCamera(GameObject player)
    {
        GameObject cam = MainCamera(6.26f, 0.86f);
        cam.Add<Rigidbody2D>(b => b.isKinematic = true);
        Obj("changecolorload", cam.transform).Add<change_color_cam>();

        // The floor's centre is at y -2.6 and it is 2 high, so its top is FloorTop; its strip
        // child, one unit up, is a thin trigger lying on that surface. The ceiling mirrors it at
        // 8.6 with its strip at CeilingBottom.
        GameObject floor = Obj("platformetagdown", null, "platformetagdown", 6.26f, FloorTop - 1);
        floor.Box(60, 2, false);
        Obj("floor_strip", floor.transform, "platformetagdown", 0, 1).Box(60, 0.2f, true);
        GameObject ceiling = Obj("platformetagup", null, "platformetagup", 6.26f, CeilingBottom + 1);
        ceiling.Box(60, 2, false);
        Obj("ceiling_strip", ceiling.transform, "platformetagup", 0, -1).Box(60, 0.2f, true);
        controleur c = player.GetComponent<controleur>();
        c.cam = cam; c.platformedown = floor; c.platformeup = ceiling;
        // Switched off once controleur holds them; cameramovement below gets them by direct
        // reference too, as GameObject.Find would not reach them while inactive.
        floor.SetActive(false);
        ceiling.SetActive(false);

        GameObject sensor = Obj("senseur_mouvement", cam.transform);
        // Offsets are from the camera: middle_left spans x -10 to 9, middle_right2 9 to 10 and
        // middle_right1 13 to 15; top_right, at 9, hangs from the camera itself. Box returns the
        // collider, hence .gameObject before each Add.
        Obj("middle_right1", sensor.transform, null, 14, 0).Box(2, 20, true).gameObject.Add<middle_right1>();
        Obj("middle_right2", sensor.transform, null, 9.5f, 0).Box(1, 20, true).gameObject.Add<middle_right2>();
        Obj("middle_left", sensor.transform, null, -0.5f, 0).Box(19, 20, true).gameObject.Add<middle_left>();
        Obj("top_right", cam.transform, null, 9, 0).Box(0.2f, 20, true).gameObject.Add<top_right>();

        GameObject decor = Obj("platforme_decore", null, null, 0, 0);
        // Host.Prefab returns the object, which is then given its renderer and a 4.7 by 1 trigger.
        GameObject tile = Host.Prefab(Obj("tile", null, "platedecore"));
        tile.Add<SpriteRenderer>();
        tile.Box(4.7f, 1, true);
        GameObject decorTile = Host.Prefab(Obj("decor_tile"));
        decorTile.Add<SpriteRenderer>();
        Obj("platforme", decor.transform).Add<platforme_movement>(p => { p.Prefab = decorTile; p.parent_all_prefabs = decor; });
        GameObject tiles = Obj("tiles");
        GameObject looping = Obj("animation_platforme", cam.transform, null, -9, -4.6f);
        looping.Box(0.2f, 20, true);
        looping.Add<animation_platforme>(a => { a.prefab = tile; a.all_prefab_parent = tiles; a.box = new GameObject[16]; });

        cam.Add<cameramovement>(m =>
        {
            m.numero_background = 1; m.prefabsbackground1 = Background(1); m.prefabsbackground2 = Background(2); m.prefabsbackground3 = Background(3);
            m.platformetagup = ceiling; m.platformetagdown = floor; m.platforme_decore = decor; m.caract = player; m.senseur_mouvement = sensor;
        });
        // text_attempt is left unset here because the attempt text does not exist yet; Canvases
        // fills it in.
        cam.Add<invertcamera>(i => { i.simple_direction = true; i.platforme = looping; i.main = cam; });
        return cam;
    }

    /// <summary>A background prefab: four layers, the checkpoint sign fifth; the first layer
    /// spins.</summary>
    static GameObject Background(int number)
    {
        GameObject background = Host.Prefab(Obj("background" + number));
        for (int i = 0; i < 4; i++) Obj("layer" + i, background.transform).Add<SpriteRenderer>();
        // Child 0 is layer0, since the layers are the first children; checkpoint_sign comes after
        // them at child 4.
        background.transform.GetChild(0).gameObject.Add<rotatebackgroung>(r => r.rotate = 90);
        Obj("checkpoint_sign", background.transform).Add<SpriteRenderer>();
        background.Add<all_mouvement_position_chids>();
        return background;
    }

    /// <summary>The attempt text, the progress bar and practice switch, the pause canvas and the
    /// win and loss canvas.</summary>
    static void Canvases(out GameObject win, out Image barline)
    {
        GameObject attempt = Label("attempt", Ui("Canvas_attempt").transform).gameObject;
        Transform barCanvas = Ui("Canvas_bar").transform;
        Transform line = Ui("line", Ui("progress_bar", barCanvas).transform).transform;
        // Fill 0, so the bar starts empty.
        barline = Picture("barline", line, 0f);
        Label("poucentage_barline", barCanvas);
        Picture("bar_mini", barCanvas);
        Transform practice = Ui("practice", barCanvas).transform;
        Button("practice_switch", practice);
        Picture("checkpoint", practice);

        GameObject pause = Ui("Canvas_pause");
        Button("pause", pause.transform);
        GameObject panel = Ui("pause_panel", pause.transform);
        Ui("music_slider", panel.transform).Add<Slider>();
        Ui("efx_slider", panel.transform).Add<Slider>();
        foreach (string toggle in new[] { "auto_checkpoint", "auto_repeat", "showbar" }) Ui(toggle, panel.transform).Add<Toggle>();
        // FillBar makes barline_NAME with line_bar_NAME at child 0 and the fill image under that,
        // the path LevelMain walks with GetChild(0).GetChild(0).
        FillBar("normale", panel.transform);
        FillBar("practice", panel.transform);
        pausetest pausing = pause.Add<pausetest>(p => p.canvas = panel);
        playscript playing = pause.Add<playscript>(p => p.canvas = panel);
        // The pause button was not kept when made, so it is looked up again; it calls pausetest,
        // while resume and music call playscript.
        pause.transform.Find("pause").GetComponent<Button>().onClick.AddPersistentListener(pausing, "pause_switch");
        Button("resume", panel.transform, playing, "play_switch");
        Button("music_button", panel.transform, playing, "play_music");
        // Hidden only after its children exist; LevelMain still reaches it through transform.Find
        // on Canvas_pause, which finds inactive children.
        panel.SetActive(false);

        win = Ui("Canvas_win_&_no");
        GameObject panels = Ui("win_panels", win.transform);
        panels.SetActive(false);
        invertcamera flip = GameObject.Find("Main Camera").GetComponent<invertcamera>();
        flip.text_attempt = attempt;
    }

    /// <summary>main: levels_manager with its bars, texts, controls and the p1..p4 types,
    /// test_mode_scenes, checkpoint_every_level with its icon and practice canvas.</summary>
    static GameObject LevelMain(GameObject player, Image barline)
    {
        GameObject main = Obj("main");
        // Canvas_pause is active and found by name; pause_panel is inactive, so it is reached
        // through transform.Find.
        Transform panel = GameObject.Find("Canvas_pause").transform.Find("pause_panel");
        main.Add<levels_manager>(l =>
        {
            l.clip = Clip("test music", 30);
            l.p1_type1 = true; l.p2_type2 = true; l.p3_type3 = true; l.p4_type1 = l.p4_type2 = true;
            l.time_level = 19;
            // Find<T> uses GameObject.Find, so these objects must be active, as attempt, bar_mini
            // and poucentage_barline are.
            l.attempt = Find<Text>("attempt");
            l.bar_mini = Find<Image>("bar_mini");
            l.poucentage_barline = Find<Text>("poucentage_barline");
            l.auto_checkpoint = panel.Find("auto_checkpoint").GetComponent<Toggle>();
            l.auto_repeat = panel.Find("auto_repeat").GetComponent<Toggle>();
            l.showbar = panel.Find("showbar").GetComponent<Toggle>();
            l.barline = barline;
            l.bar_normale = panel.Find("barline_normale").GetChild(0).GetChild(0).GetComponent<Image>();
            l.bar_practice = panel.Find("barline_practice").GetChild(0).GetChild(0).GetComponent<Image>();
            l.music_slider = panel.Find("music_slider").GetComponent<Slider>();
            l.efx_slider = panel.Find("efx_slider").GetComponent<Slider>();
        });
        main.Add<test_mode_scenes>(t =>
        {
            // testMode is read at build time, so Commands.Load sets it before loading the scene.
            t.testmode = testMode;
            t.color_background = new Color32(20, 40, 60, 255);
            t.color_enemy = new Color32(200, 100, 0, 255);
        });
        GameObject icon = Host.Prefab(Obj("checkpoint_icon"));
        icon.Add<SpriteRenderer>();
        // This practice canvas sits under Canvas_bar and stays active, so Win can find it by name
        // as checkpoint_to_block.
        GameObject practice = Ui("convas_checkpoint", GameObject.Find("Canvas_bar").transform);
        checkpoint_every_level checkpoints = main.Add<checkpoint_every_level>(c =>
        {
            c.checkpoint_icon = icon; c.convas_checkpoint = practice; c.barline_fill = barline;
            c.sprite_checkpoint = Sprite("checkpoint");
        });
        Button("delete_checkpoint", practice.transform, checkpoints, "delete_checkpoint");
        Button("leave_practice", practice.transform, checkpoints, "des_and_active_checkpoint");
        // The practice switch from Canvases and leave_practice both call
        // des_and_active_checkpoint.
        GameObject.Find("practice_switch").GetComponent<Button>().onClick.AddPersistentListener(checkpoints, "des_and_active_checkpoint");
        return main;
    }

    static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    /// <summary>A trigger or a solid box of the course.</summary>
    static GameObject Piece(string name, string tag, float x, float y, float w, float h, bool trigger = true)
    {
        GameObject go = Obj(name, null, tag, x, y);
        go.Box(w, h, trigger);
        go.Add<SpriteRenderer>();
        return go;
    }

    /// <summary>A portal from floor to ceiling, with its circleguide and portal sprites.</summary>
    static GameObject Portal(string name, string tag)
    {
        // The name doubles as the course key, so it must be one; centred at y 3 and 9.2 high, the
        // portal spans exactly floor to ceiling.
        GameObject portal = Piece(name, tag, course[name], (FloorTop + CeilingBottom) / 2, 1, CeilingBottom - FloorTop);
        Obj("circleguide", portal.transform).Add<SpriteRenderer>();
        return portal;
    }

    /// <summary>The course, left to right.</summary>
    static void Course()
    {
        Piece("top_left", null, -4, 0, 1.2f, 20);
        // Twelve coins one unit apart, x 6 to 17, at y -1.1, the player's starting height.
        for (int i = 0; i < 12; i++) Piece("coin" + i, "cointag", course["coins"] + i, FloorTop + 0.5f, 0.4f, 0.4f);
        GameObject pad = Piece("jumplikeflyup", "jumplikeflyup", course["jump pad"], FloorTop + 0.2f, 0.8f, 0.4f);
        pad.Add<Animator>();
        pad.Add<jumplikeflyupanddown>(j => j.valeur_jump_fly_like = 1250);
        pad.Add<enemy_mouvement>();
        // Heights in world y: -1.4 for y and -0.4 for y1.
        pad.Add<build_object_script>(b => { b.y = FloorTop + 0.2f; b.y1 = FloorTop + 1.2f; });
        // The spike holder is untagged; only its enemy child carries the enemy tag and the
        // trigger, raised 0.05 by its offset.
        GameObject spike = Obj("spike", null, null, course["enemy"], FloorTop + 0.2f);
        GameObject enemy = Obj("enemy", spike.transform, "enemy", 0, 0.1f);
        enemy.Box(0.6f, 0.6f, true, 0, 0.05f);
        enemy.Add<SpriteRenderer>();
        Piece("jumpinworld", "jumpinworld", course["jumpinworld"], FloorTop + 1, 2, 2).Add<Animator>().gameObject.Add<jump_inworld_animation>().gameObject.Add<double_jumpmouvement>();
        for (int i = 0; i < 2; i++) Piece("star" + i, "coinstarstag", course["stars"] + 2 * i, FloorTop + 0.5f, 0.4f, 0.4f);
        // The third star sits near the ceiling, at x 90 and y 7.1.
        Piece("star2", "coinstarstag", course["modejumpminor"] + 10, CeilingBottom - 0.5f, 0.4f, 0.4f);

        Portal("flymode", "flymode").Add<sprite_fly>().gameObject.Add<mode_mouvement>();
        GameObject platform = Piece("platform", "platformetag", course["platform"], FloorTop + 0.1f, 3, 0.2f);
        Obj("backbox", platform.transform, "backbox").Add<SpriteRenderer>();
        platform.Add<objects_mouvement>();
        platform.Add<build_object_script>(b => { b.y = FloorTop; b.y1 = FloorTop + 2; });
        Portal("simplejumpmode", "simplejumpmode").Add<sprite_jump>().gameObject.Add<mode_mouvement>();
        Portal("modejumpminor", "modejumpminor").Add<modejumpminor>().gameObject.Add<mode_mouvement>();
        // The return portals reuse the simplejumpmode tag and sprite_jump but get no
        // mode_mouvement.
        Portal("back to jump", "simplejumpmode").Add<sprite_jump>();
        Portal("modezigzage", "zigzagmode").Add<sprite_fly>().gameObject.Add<mode_mouvement>();
        Portal("back from zigzag", "simplejumpmode").Add<sprite_jump>();
        Portal("speed", "speed").Add<vitesse>();
        Portal("colour", null).Add<change_color_trigger>(c => c.index = 12);
        Portal("after speed", "simplejumpmode").Add<sprite_jump>();

        GameObject tile = Piece("color_tile", null, course["tile"], FloorTop + 0.1f, 2, 0.2f);
        tile.Add<tiles_change_color_with_char>(t => { t.active_color_when_touch = true; t.index_color = 14; t.type1 = true; });
        Obj("backbox", tile.transform, "backbox").Add<SpriteRenderer>();
        GameObject particles = Obj("Particle System", tile.transform);
        // The particle child carries its own 2 by 0.2 trigger, the same size as the tile it sits
        // on.
        particles.Box(2, 0.2f, true);
        particles.Add<ParticleSystem>();
        particles.Add<trigger_particle_tiles>();

        foreach (string direction in new[] { "invert_direction", "simple_direction" })
        {
            GameObject portal = Portal(direction, direction);
            Obj("portal1", portal.transform).Add<SpriteRenderer>();
            Obj("portal2", portal.transform).Add<SpriteRenderer>();
            portal.Add<direction_cam_mouvement>();
        }
        // GameObject.Find returns the spike made above, the only object of that name at this
        // point.
        Obj("enemy_box", GameObject.Find("spike").transform, "backbox_enemy").Add<SpriteRenderer>();
        Ui("flash_box", GameObject.Find("Canvas_bar").transform).Add<Image>().tag = "backflash";
        Ui("plat_box", GameObject.Find("Canvas_bar").transform).Add<Image>().tag = "backbox_plat";

        foreach (string zig in new[] { "zig_up", "zig_dn" })
        {
            // zig_up starts at x 110 and zig_dn at 112, both at y 10.6 above the ceiling; their
            // scripts hold 6.6 and 5.6.
            GameObject z = Obj(zig, null, "zig_enemy", course["modezigzage"] + (zig == "zig_up" ? 6 : 8), CeilingBottom + 3);
            z.Add<SpriteRenderer>();
            z.Add<build_zigzag_script>(b => b.y = CeilingBottom - 1);
            z.Add<build_object_script>(b => { b.y = CeilingBottom - 1; b.y1 = CeilingBottom - 2; });
        }
        Obj("level_builder").Add<copy_info_coller_script>();
        GameObject copy = Obj("spike (1)", null, null, course["enemy"] + 60, -20);
        // This copy's enemy is untagged, 0.6 by 0.3 at scale 2, so its box covers 1.2 by 0.6 in
        // the world, at x 90, y -20, far below the course.
        Obj("enemy", copy.transform).Box(0.6f, 0.3f, true).transform.localScale = new Vector3(2, 2, 1);
    }

    /// <summary>The vacuum before the finish, its target, and the finish line iswin with its
    /// effects and the win and loss screens.</summary>
    static void Win(GameObject canvas, GameObject main, GameObject player)
    {
        // The vacuum at x 164 and the finish at 172 are 20 high, centred at y 3, so they cross the
        // whole course height; the target at 178 has no components.
        GameObject vacuum = Piece("final_vacuum", "vacuum", course["vacuum"], 3, 1, 20);
        vacuum.Add<vacuum_char>();
        Obj("target", null, null, course["target"], 2);

        GameObject finish = Piece("iswin", "iswin", course["iswin"], 3, 1, 20);
        // Effect makes a child of the finish carrying one configured behaviour.
        GameObject Effect<T>(string name, System.Action<T> set) where T : MonoBehaviour
        {
            GameObject effect = Obj(name, finish.transform);
            effect.Add(set);
            return effect;
        }
        GameObject flash = Host.Prefab(Obj("flash_sprite"));
        flash.Add<SpriteRenderer>();
        GameObject line = Host.Prefab(Obj("line_flash"));
        line.Add<LineRenderer>();
        line.Add<line_flash_prefab>();
        GameObject round = Host.Prefab(Obj("round_line"));
        round.Add<SpriteRenderer>();
        Effect<flash_win_script>("flashes", f => f.prefabs_flash = flash);
        GameObject rounds = Effect<instat_line_round>("round_lines", r => r.prefabs_line_round = round);
        Obj("round_cercle", rounds.transform).SetActive(false);
        Obj("roundfinal", rounds.transform).SetActive(false);
        Effect<instat_falch_line_win>("flash_lines", l => l.prefabs_flash = line);
        Obj("effects_front", finish.transform);
        Obj("effects_back", finish.transform);

        levels_manager levels = main.GetComponent<levels_manager>();
        Transform panels = canvas.transform.Find("win_panels");
        // Each screen gets three texts and replay and menu buttons calling levels_manager, and
        // starts hidden; the stars, sprite and loss bar are added per screen afterwards.
        GameObject Screen(string name)
        {
            GameObject screen = Ui(name, panels);
            foreach (string text in new[] { "attempts_text", "jumps_text", "times_text" }) Label(text, screen.transform);
            Button("replay", screen.transform, levels, "return_load");
            Button("menu", screen.transform, levels, "go_to_menu_scene");
            screen.SetActive(false);
            return screen;
        }
        GameObject complete = Screen("complet_level");
        Transform stars = Ui("stars", complete.transform).transform;
        for (int i = 1; i <= 3; i++) Picture("star" + i, stars).gameObject.SetActive(false);
        GameObject practiceWin = Screen("complete_practice_level");
        Picture("practice_sprite", practiceWin.transform).gameObject.Add<check_sprite_complete>(c =>
        {
            c.sprite_complete = Sprite("complete"); c.Sprite_practice = Sprite("practice");
        });
        GameObject loss = Screen("no_complet_level");
        Label("points_text", loss.transform);
        Transform lossBar = Ui("barline", loss.transform).transform;
        Picture("fill_bar_normale", Ui("line_bar", lossBar).transform, 0f);
        Label("percent", lossBar);
        // Two listeners, added in this order: levels_manager.ischeckpoint_click, then the player's
        // controleur.loadscene.
        Button("practice_button", loss.transform, levels, "ischeckpoint_click")
            .onClick.AddPersistentListener(player.GetComponent<controleur>(), "loadscene");
        // The heading text is a sibling of the three screens under win_panels and starts hidden
        // too.
        GameObject text = Ui("complet_level_text", panels);
        for (int i = 0; i < 2; i++) Obj("particles" + i, text.transform).Add<ParticleSystem>();
        text.SetActive(false);

        // Configured last, once every screen exists; the screens are hidden, so their texts are
        // reached through transform.Find on the kept references, while convas_checkpoint and pause
        // are active and found by name.
        finish.Add<iswin_csharp2>(w =>
        {
            w.complet_level_text = text;
            w.checkpoint_to_block = GameObject.Find("convas_checkpoint");
            w.pause_button = Find<Button>("pause");
            w.complet_level = complete; w.no_complet_level = loss; w.complete_practice_level = practiceWin;
            w.attempt = complete.transform.Find("attempts_text").GetComponent<Text>();
            w.jump = complete.transform.Find("jumps_text").GetComponent<Text>();
            w.time = complete.transform.Find("times_text").GetComponent<Text>();
            w.points_text = loss.transform.Find("points_text").GetComponent<Text>();
        });
    }
}
