using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example host as a player would; every test starts from a fresh run.</summary>
static class Play
{
    public static StringWriter Output;
    static Host host;

    /// <summary>A new run on the main menu, with the statics a fresh process has, then commands.</summary>
    public static void Start(params string[] commands)
    {
        Console.SetError(TextWriter.Null);
        Console.SetOut(Output = new StringWriter());
        Gamemanager.gunEnabled = true;
        Gun.hasShot = Gun.isZooming = false;
        host = new Host(Output);
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) host.Do(command);
    }

    /// <summary>Scene1 set up for the mission, as a mission button loads it, then play started.</summary>
    public static void Mission(int number, params string[] commands)
    {
        Start();
        Load(number, commands);
    }

    public static void Load(int number, params string[] commands)
    {
        MISSITIONMANAGER.missionnumber = number;
        Application.LoadLevel("Scene1");
        Do("wait 0.02", "click Play2Button");
        Do(commands);
    }

    /// <summary>Runs frames until the condition holds, for at most the given seconds.</summary>
    public static bool Until(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds / Host.Frame && !condition(); i++) Do("wait 0.02");
        return condition();
    }

    public static bool Visible(string name) =>
        Engine.Objects.Select(g => g.GetComponent<dfControl>()).Any(c => c != null && c.name == name && Host.OnScreen(c));

    public static T Get<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();
}
