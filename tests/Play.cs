// Runs the game as the example starts it: a fresh engine, no saved prefs, the game's static state as at launch,
// and the player's typed commands; what the game printed is kept for the assertions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    static readonly Dictionary<FieldInfo, object> launch = new[] { typeof(Constants), typeof(MoPubManager), typeof(AdManager) }
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected Play ()
    {
        Console.SetOut(printed);
        Engine.Reset();
        Engine.SceneBuilder = Scenes.Build;
        PlayerPrefs.DeleteAll();
        foreach (var f in launch)
            f.Key.SetValue(null, f.Value);
    }

    public void Dispose ()
    {
        Console.SetOut(console);
    }

    /// <summary>Opens the menu, as the example does.</summary>
    protected void Start ()
    {
        Host.Start();
    }

    /// <summary>Opens the mission at a level, after the intro cinematic has played once.</summary>
    protected void Mission (int level, Constants.GAME_MODE mode = Constants.GAME_MODE.ESCAPE)
    {
        PreferenceManager.SetCineMaticHasPlayed();
        Constants.Selected_Level = level;
        Constants.SelectedGameMode = mode;
        Do("load castle medieval env");
    }

    protected void Do (params string[] commands)
    {
        foreach (string c in commands)
            Host.Command(c);
    }

    protected string Printed { get { return printed.ToString(); } }
    protected static GameObject Obj (string name) { return Host.Find(name); }
    protected static T Get<T> (string name) { return Host.Find(name).GetComponent<T>(); }
    protected static string Text (string name) { return Get<TextMesh>(name).text; }
    protected static bool Shown (string name) { return Host.Find(name).activeInHierarchy; }
}
