using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a scene file holds, written as code: objects with their names, tags, children, components
/// and inspector values, and buttons wired as the inspector wires them.
/// </summary>
static class Build
{
    public static GameObject Obj(string name, Transform parent = null, string tag = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        Place(go, parent, tag, x, y);
        return go;
    }

    /// <summary>A UI object: its transform is a RectTransform.</summary>
    public static GameObject Ui(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        Place(go, parent, null, x, y);
        return go;
    }

    static void Place(GameObject go, Transform parent, string tag, float x, float y)
    {
        if (parent != null) go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
    }

    public static T Add<T>(this GameObject go, Action<T> inspector = null) where T : Component
    {
        T c = go.AddComponent<T>();
        inspector?.Invoke(c);
        return c;
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        return Ui(name, parent).Add<Text>(t => t.text = text);
    }

    public static Image Picture(string name, Transform parent, float fill = 1f)
    {
        return Ui(name, parent).Add<Image>(i => i.fillAmount = fill);
    }

    /// <summary>A button whose onClick calls <paramref name="method"/> on <paramref name="target"/>.</summary>
    public static Button Button(string name, Transform parent, UnityEngine.Object target = null, string method = null, params object[] args)
    {
        Button b = Ui(name, parent).Add<Button>();
        if (target != null) b.onClick.AddPersistentListener(target, method, args);
        return b;
    }

    public static BoxCollider2D Box(this GameObject go, float w, float h, bool trigger, float ox = 0, float oy = 0)
    {
        return go.Add<BoxCollider2D>(c => { c.size = new Vector2(w, h); c.offset = new Vector2(ox, oy); c.isTrigger = trigger; });
    }

    public static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 2, 44100, false);

    public static Sprite Sprite(string name) => new Sprite { name = name };
}
