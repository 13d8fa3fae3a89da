/*
 * Turns each line of a session into an action on the running game. Execute splits and echoes the
 * line, Dispatch picks the command by its first word, and the helpers resolve names through Find
 * and Active, act as the player, the inspector or a UI event would, then run one frame with
 * Host.Frame so the effect shows before the next line. After each executed line, Execute prints
 * the ad entries added since the last print; Launch resets that count along with the host and the
 * scene table.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The session's commands: frames, presses, the back key, taps on buttons, moves of sliders and
/// toggles, calls as UI events or the editor make them, scene loads, and prints of the screen.
/// </summary>
public static class Commands
{
    public static TextWriter output = Console.Out;
    /// <summary>
    /// How many entries of the ad list are already printed, so each entry is printed once per
    /// launch.
    /// </summary>
    static int adsPrinted;
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>A new launch: the build's scenes, the data folder, then scene 0.</summary>
    public static void Launch(string dataFolder)
    {
        Host.Reset(dataFolder);
        Scenes.Install();
        Scenes.testMode = false;
        adsPrinted = 0;
        Host.sceneLoaded = i => output.WriteLine("-- scene " + i + " loaded: " + Scenes.Title(i));
        Host.Launch(0);
    }

    public static void Execute(string line)
    {
        // A null separator splits on any whitespace and empty entries are dropped, so "run   2"
        // gives the words run and 2.
        string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and # comments return here, before the echo and before the ad list is
        // checked.
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        output.WriteLine("> " + line.Trim());
        // Only ArgumentException becomes an error line: Active's and Call's messages and an
        // unknown KeyCode name; any other exception leaves Execute.
        try { Dispatch(w); }
        catch (ArgumentException e) { output.WriteLine("error: " + e.Message); }
        var shown = admob.Admob.Instance().shown;
        // Runs whether or not the command failed; with 3 entries shown and 1 printed, entries 1
        // and 2 are printed and the count becomes 3.
        for (; adsPrinted < shown.Count; adsPrinted++) output.WriteLine("[ad] " + shown[adsPrinted]);
    }

    static void Dispatch(string[] w)
    {
        switch (w[0])
        {
            case "run": Host.Run(Seconds(w[1])); break;
            case "hold": Host.Run(Seconds(w[1]), true); break;
            case "tap": Host.Tap(); break;
            case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
            case "click": Click(Join(w, 1, w.Length)); break;
            // The last word is the value and the words between are the name: "set
            // pause_panel/music_slider 0.5" sets that slider to 0.5.
            case "set": Set(Join(w, 1, w.Length - 1), w[w.Length - 1]); break;
            case "call": Call(Join(w, 1, w.Length - 1), w[w.Length - 1]); break;
            case "load": Load(int.Parse(w[1]), w.Length > 2 && w[2] == "test"); break;
            case "show": if (w.Length > 1) Show(Join(w, 1, w.Length)); else Show(); break;
            default: output.WriteLine("unknown command: " + w[0]); break;
        }
    }

    static float Seconds(string s) => float.Parse(s, Inv);

    static string Join(string[] words, int from, int to) => string.Join(" ", words[from..to]);

    /// <summary>The active object NAME; "card/child" names a child of the active object card.</summary>
    static GameObject Find(string name)
    {
        string[] path = name.Split('/');
        // GameObject.Find sees only active objects, while the later steps use transform.Find,
        // which also reaches inactive children; a missing step leaves go null and ends the loop.
        GameObject go = GameObject.Find(path[0]);
        for (int i = 1; i < path.Length && go != null; i++) go = go.transform.Find(path[i])?.gameObject;
        return go;
    }

    static GameObject Active(string name)
    {
        GameObject go = Find(name);
        if (go == null || !go.activeInHierarchy) throw new ArgumentException("no active object named " + name);
        return go;
    }

    /// <summary>A tap on the button of the active object: its onClick, then the frame.</summary>
    public static void Click(string name)
    {
        Button b = Active(name).GetComponent<Button>();
        // A disabled button is reported instead of invoked, and the frame below still runs.
        if (b.interactable) b.onClick.Invoke();
        else output.WriteLine(name + " is not interactable");
        Host.Frame();
    }

    /// <summary>The player moves the slider or the toggle of the active object.</summary>
    public static void Set(string name, string value)
    {
        GameObject go = Active(name);
        // A slider wins when the object has both; a toggle takes true or false in any letter case.
        if (go.GetComponent<Slider>() != null) go.GetComponent<Slider>().value = float.Parse(value, Inv);
        else go.GetComponent<Toggle>().isOn = bool.Parse(value);
        Host.Frame();
    }

    /// <summary>A public method without arguments of a behaviour on the active object.</summary>
    public static void Call(string name, string method)
    {
        // Takes the first behaviour, in Host.Components order, whose type has a public method of
        // that name with no parameters.
        MonoBehaviour target = Active(name).GetComponents().FirstOrDefault(c => c.GetType().GetMethod(method, Type.EmptyTypes) != null);
        if (target == null) throw new ArgumentException(name + " has no method " + method);
        // Reflection wraps what the method throws, so the inner message is printed and the frame
        // still runs.
        try { target.GetType().GetMethod(method, Type.EmptyTypes).Invoke(target, null); }
        catch (TargetInvocationException e) { output.WriteLine("error: " + e.InnerException.Message); }
        Host.Frame();
    }

    public static void Load(int index, bool test = false)
    {
        // Set before the load so the level build reads the requested mode into test_mode_scenes.
        Scenes.testMode = test;
        UnityEngine.SceneManagement.SceneManager.LoadScene(index);
        Host.Frame();
    }

    static MonoBehaviour[] GetComponents(this GameObject go) =>
        Host.Components(go).OfType<MonoBehaviour>().ToArray();

    /// <summary>The scene and every active Text.</summary>
    public static void Show()
    {
        output.WriteLine("scene " + Host.ActiveScene + " (" + Scenes.Title(Host.ActiveScene) + ")");
        foreach (GameObject go in Host.SceneObjects().Where(g => g.activeInHierarchy))
        {
            Text t = go.GetComponent<Text>();
            if (t != null && t.text != "") output.WriteLine("  " + Path(go.transform) + ": " + t.text.Replace("\n", " "));
        }
    }

    /// <summary>
    /// Drops the top-level ancestor: text_point under Canvas/background_point prints as
    /// background_point/text_point.
    /// </summary>
    static string Path(Transform t) => t.parent == null || t.parent.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    /// <summary>The object's place and state, and the public values of its behaviours and body.</summary>
    public static void Show(string name)
    {
        // Falls back to all scene objects matched by whole name, so inactive objects can still be
        // shown, though not by path.
        GameObject go = Find(name) ?? Host.SceneObjects().FirstOrDefault(g => g.name == name);
        if (go == null) { output.WriteLine(name + ": no such object"); return; }
        output.WriteLine(name + ": position " + go.transform.position + " scale " + go.transform.localScale
            + " rotation " + go.transform.eulerAngles + " active " + go.activeSelf + (go.activeSelf && !go.activeInHierarchy ? " (parent inactive)" : "")
            + (go.transform.childCount > 0 ? " children " + go.transform.childCount : ""));
        foreach (Component c in Host.Components(go))
        {
            if (c is Transform) continue;
            Type t = c.GetType();
            var values = t.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + " " + Format(f.GetValue(c)))
                .Concat(t.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(UnityEngine.Object) && p.DeclaringType != typeof(Component))
                    .Select(p => p.Name + " " + Format(p.GetValue(c))));
            output.WriteLine("  " + t.Name + ": " + string.Join(", ", values));
        }
    }

    static string Format(object v)
    {
        switch (v)
        {
            case null: return "null";
            case UnityEngine.Object o: return o ? o.name : "null";
            case string s: return "\"" + s + "\"";
            // At most three decimals: 1.23456 prints 1.235 and 2 prints 2.
            case float f: return f.ToString("0.###", Inv);
            // Only the first 16 items are shown, each formatted by this same method.
            case IEnumerable e when !(v is string): return "[" + string.Join(" ", e.Cast<object>().Take(16).Select(Format)) + "]";
            default: return Convert.ToString(v, Inv);
        }
    }
}
