/*
 * Builds the menu scenes and the prefabs they use. LevelSelect lays out the level carousel with a
 * card prefab, an info panel and a how-to-play panel; CharacterSelect lays out two character
 * carousels through Shop, with switch buttons between them. MainCamera, Points and FillBar are
 * shared with the level build. Buttons are wired as persistent listeners, some straight to
 * GameObject.SetActive with a fixed bool, and hidden panels are switched off only after their
 * references are handed out.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>The main camera, tagged MainCamera.</summary>
    static GameObject MainCamera(float x = 0, float y = 0)
    {
        // Tagged MainCamera and named Main Camera; the level's Canvases finds it by that name.
        GameObject cam = Obj("Main Camera", null, "MainCamera", x, y);
        cam.Add<Camera>();
        return cam;
    }

    /// <summary>The points counter: background_point with its text_point.</summary>
    static GameObject Points(Transform canvas)
    {
        GameObject point = Ui("background_point", canvas, 0, 190);
        point.Add<Image>();
        Label("text_point", point.transform);
        return point;
    }

    /// <summary>A fill bar of a level card or panel: the Image under a parent whose parent holds
    /// the percent Text at child 1.</summary>
    static Image FillBar(string name, Transform parent)
    {
        GameObject bar = Ui("barline_" + name, parent);
        GameObject line = Ui("line_bar_" + name, bar.transform);
        Label("percent_" + name, bar.transform, "0%");
        // The returned Image is the fill, starting empty; the label starts at 0%.
        return Picture("fill_bar_" + name, line.transform, 0f);
    }

    /// <summary>Scene 2: the level carousel with its card prefab, the camera whose colour follows
    /// the selection, the points, the info panel and the how-to-play panel.</summary>
    static void LevelSelect()
    {
        Obj("loadallcolors").Add<loadallcolors>();
        GameObject cam = MainCamera();
        Obj("change_color", cam.transform).Add<change_color_cam>();

        Transform canvas = Ui("Canvas").transform;
        GameObject point = Points(canvas);
        Ui("center", canvas);
        GameObject scroll = Ui("scroolrectall", canvas);
        // The card prefab is built inside the inspector step, before any other panel of this
        // scene.
        scroll.Add<manager_scroll>(m => { m.level_prefab = LevelCard(); m.background_point = point; m.max_espace_ui = 800; });

        GameObject info = Ui("info", canvas);
        info.Add<info_level>(i => i.scroll_script = scroll);
        Transform background = Ui("background", info.transform).transform;
        foreach (string stat in new[] { "attempts_level_stats", "jump_level_stats", "stars_level_stats", "normale_level_stats", "practice_level_stats" })
            Label(stat, background);
        // The target is the info object itself, so close_info calls its SetActive(false).
        Button("close_info", info.transform, info, "SetActive", false);
        info.SetActive(false);
        // info_button lives on the canvas, outside the panel it opens; its listeners run
        // SetActive(true), then afficher_info, in the order added.
        Button("info_button", canvas, info, "SetActive", true).onClick.AddPersistentListener(info.GetComponent<info_level>(), "afficher_info");

        GameObject how = Ui("how_to_play", canvas);
        how.SetActive(false);
        // This is the panel's only button here; return_manager_level_selected holds the panel.
        Button("how_to_play_button", canvas, how, "SetActive", true);
        Obj("return_manager").Add<return_manager_level_selected>(r => r.how_to_play = how);
    }

    /// <summary>The prefab of one level card.</summary>
    static GameObject LevelCard()
    {
        GameObject card = Host.Prefab(Ui("level"));
        gotolevelmenu go = card.Add<gotolevelmenu>();
        Button("button_go_level", card.transform, go, "go_level");
        // The button's label is placed by finding the button again through the card, since the
        // Button returned above was not kept.
        Label("Text", card.transform.Find("button_go_level"));
        Transform stars = Ui("stars", Ui("background_stars", card.transform).transform).transform;
        // Each star image sits two levels down, star_noireN/starN under stars, for N from 1 to 3.
        for (int i = 1; i <= 3; i++) Ui("star" + i, Ui("star_noire" + i, stars).transform).Add<Image>();
        Transform panel = Ui("Panel_bar", card.transform).transform;
        go.fill_bar_normale = FillBar("normale", panel);
        go.fill_bar_practice = FillBar("practice", panel);
        foreach (string side in new[] { "right_button", "left_button" })
            Button("cadre", Button(side, card.transform).transform);
        GameObject starsCard = Ui("card_stars", card.transform);
        starsCard.Add<starscript>(s =>
        {
            s.sprite_true = Sprite("star_true");
            s.sprite_false = Sprite("star_false");
            s.star1 = Ui("card_star1", starsCard.transform).Add<Image>().gameObject;
            s.star2 = Ui("card_star2", starsCard.transform).Add<Image>().gameObject;
            s.star3 = Ui("card_star3", starsCard.transform).Add<Image>().gameObject;
        });
        return card;
    }
}

public static partial class Scenes
{
    /// <summary>Scene 3: the jump and fly carousels, each with its preview, its buttons and its
    /// unlock panel three parents up, the switch between them, the points and the back key.</summary>
    static void CharacterSelect()
    {
        MainCamera().Add<Animator>();
        Transform canvas = Ui("Canvas").transform;
        Ui("background_char", canvas);
        Ui("center", canvas);
        GameObject point = Points(canvas);
        GameObject switches = Ui("switch_panel", canvas);
        GameObject jumpUnlock, flyUnlock;
        // Fourteen jump characters and ten fly characters; each call also returns its unlock panel
        // through out.
        GameObject panelChar = Shop<char_scroll_manager>(canvas, "jump", 14, point, switches, out jumpUnlock);
        GameObject panelFly = Shop<char_fly_scroll_manager>(canvas, "fly", 10, point, switches, out flyUnlock);
        foreach (string name in new[] { "jump_switch", "fly_switch" })
        {
            GameObject s = Ui(name, switches.transform);
            // The jump switch is green and the fly switch purple; each calls switch_jump or
            // switch_fly on its own switch_scroll_fly_or_char.
            s.Add<Image>(i => i.color = name == "jump_switch" ? Color.green : new Color32(209, 0, 255, 255));
            var sw = s.Add<switch_scroll_fly_or_char>(c => { c.panel_char = panelChar; c.panel_fly = panelFly; });
            s.Add<Button>().onClick.AddPersistentListener(sw, name == "jump_switch" ? "switch_jump" : "switch_fly");
        }
        // The fly panel is hidden after both switches hold it, so only the jump panel is active
        // when the scene starts.
        panelFly.SetActive(false);
        Obj("return_manager").Add<return_manager_char_select>(r => { r.unlock_char = jumpUnlock; r.unlock_fly = flyUnlock; r.swithc_fly_char = switches; });
    }

    /// <summary>One carousel: shop/panel/view/scroolrectall with a child per character, its preview
    /// and buttons in the panel, and shop/unlock_panel.</summary>
    static GameObject Shop<T>(Transform canvas, string kind, int count, GameObject point, GameObject switches, out GameObject unlock) where T : MonoBehaviour
    {
        Transform shop = Ui(kind + "_shop", canvas).transform;
        GameObject panel = Ui("panel_" + kind, shop);
        GameObject scroll = Ui("scroolrectall", Ui("view", panel.transform).transform);
        // Each character is char_N with an Image and a Text child, N from 0 to count - 1.
        for (int i = 0; i < count; i++) Label("Text", Ui("char_" + i, scroll.transform).Add<Image>().transform);

        Button select = Button("select_button", panel.transform);
        select.gameObject.Add<Image>();
        GameObject preview = Ui("ecran_affichage", select.transform);
        preview.Add<Image>();
        Ui("lock", select.transform).Add<Image>();
        GameObject selectBackground = Ui("background_char_select", panel.transform);
        Button left = Button("left_button", panel.transform), right = Button("right_button", panel.transform);

        // The manager sits on the scroll object, and only the type it turns out to be gets its
        // settings; the jump one also gets width and height 150 and zoomed sizes of 200.
        T manager = scroll.Add<T>();
        if (manager is char_scroll_manager jump)
        {
            jump.ecran_affichage = preview; jump.max_espace_ui = 300;
            jump.width = jump.height = 150; jump.width_zoom = jump.height_zoom = 200;
        }
        if (manager is char_fly_scroll_manager fly) { fly.ecran_affichage = preview; fly.max_espace_ui = 300; }
        scroll.Add<select_char_to_use>(s =>
        {
            s.background_char_select = selectBackground; s.background_affichage_char = select.gameObject;
            s.button_left = left.gameObject; s.button_right = right.gameObject; s.background_point = point; s.switch_button = switches;
        });
        // Select, left and right call the manager by method name, so both manager types need these
        // methods.
        select.onClick.AddPersistentListener(manager, "select_char_onclick");
        left.onClick.AddPersistentListener(manager, "left");
        right.onClick.AddPersistentListener(manager, "right");

        // The unlock panel is a sibling of the carousel panel under the shop and starts hidden;
        // its button calls unlock_char_onclick on the manager.
        unlock = Ui("unlock_panel", shop);
        Transform background = Ui("background_setting", Ui("main_ui", unlock.transform).transform).transform;
        Label("text-unlock", background);
        Button("unlock_button", background, manager, "unlock_char_onclick");
        unlock.SetActive(false);
        // The panel, not the shop, is returned; it is what the switches hold as panel_char and
        // panel_fly.
        return panel;
    }
}
