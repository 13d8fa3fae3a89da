using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new launch of the game in its own data folder, through the example's scenes and
/// session commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Directory.CreateDirectory(data);
        Launch();
    }

    static readonly List<(FieldInfo field, object value)> initial = Snapshot();

    static List<(FieldInfo, object)> Snapshot()
    {
        List<(FieldInfo, object)> values = new List<(FieldInfo, object)>();
        foreach (Type t in typeof(game_manager).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
        {
            RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) values.Add((f, f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null)));
        }
        return values;
    }

    /// <summary>Starts the game again on the same data folder, as a new process would: the
    /// scripts' static values are back to their first values.</summary>
    protected void Launch()
    {
        foreach ((FieldInfo field, object value) in initial) field.SetValue(null, value is Array a ? a.Clone() : value);
        Commands.output = output;
        Commands.Launch(data);
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) Commands.Execute(line);
    }

    protected static T Find<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();

    protected static controleur Player => Find<controleur>("char");

    /// <summary>Runs frames until <paramref name="done"/> holds, for at most the given seconds.</summary>
    protected static void RunUntil(Func<bool> done, float seconds = 30)
    {
        for (int frame = 0; frame < seconds * 60 && !done(); frame++) Host.Frame();
        Assert.True(done(), "not reached in " + seconds + " s");
    }

    /// <summary>Runs to the player's x, then taps to jump.</summary>
    protected static void JumpAt(float x)
    {
        RunUntil(() => Player.transform.position.x >= x);
        Host.Tap();
    }

    protected static string Text(string name) => Find<UnityEngine.UI.Text>(name).text;

    public void Dispose()
    {
        Directory.Delete(data, true);
    }
}
