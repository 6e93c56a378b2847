using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as a new process would: statics cleared, no saved prefs, scene 0.</summary>
public abstract class Played : IDisposable {
    protected Played() {
        foreach (Type t in typeof(GAMEStates).Assembly.GetTypes())
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        Host.prefsPath = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
        File.Delete(Host.prefsPath);
        Host.platform = RuntimePlatform.WindowsEditor;
        Host.errors.Clear();
        Play.Start();
    }

    /// <summary>Unlocks the levels up to n, then chooses level n from the level select.</summary>
    protected static void Level(int n) {
        PlayerPrefs.SetInt("opl", n - 1);
        Play.Start();
        Do("click " + n, "wait 1");
    }

    protected static void Do(params string[] lines) { foreach (string line in lines) Play.Do(line); }

    /// <summary>What the game prints while the commands run.</summary>
    protected static string Output(params string[] lines) {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { Do(lines); } finally { Console.SetOut(console); }
        return output.ToString();
    }
    protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    protected static bool Active(string name) { return GameObject.Find(name) != null; }

    public void Dispose() { Assert.Empty(Host.errors); }
}
