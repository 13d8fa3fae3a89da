using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>The main camera, tagged MainCamera.</summary>
    static GameObject MainCamera(float x = 0, float y = 0)
    {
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
        scroll.Add<manager_scroll>(m => { m.level_prefab = LevelCard(); m.background_point = point; m.max_espace_ui = 800; });

        GameObject info = Ui("info", canvas);
        info.Add<info_level>(i => i.scroll_script = scroll);
        Transform background = Ui("background", info.transform).transform;
        foreach (string stat in new[] { "attempts_level_stats", "jump_level_stats", "stars_level_stats", "normale_level_stats", "practice_level_stats" })
            Label(stat, background);
        Button("close_info", info.transform, info, "SetActive", false);
        info.SetActive(false);
        Button("info_button", canvas, info, "SetActive", true).onClick.AddPersistentListener(info.GetComponent<info_level>(), "afficher_info");

        GameObject how = Ui("how_to_play", canvas);
        how.SetActive(false);
        Button("how_to_play_button", canvas, how, "SetActive", true);
        Obj("return_manager").Add<return_manager_level_selected>(r => r.how_to_play = how);
    }

    /// <summary>The prefab of one level card.</summary>
    static GameObject LevelCard()
    {
        GameObject card = Host.Prefab(Ui("level"));
        gotolevelmenu go = card.Add<gotolevelmenu>();
        Button("button_go_level", card.transform, go, "go_level");
        Label("Text", card.transform.Find("button_go_level"));
        Transform stars = Ui("stars", Ui("background_stars", card.transform).transform).transform;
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
