// What every test shares: a prefs file of its own, cleared, and the host's commands played from a scene.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected Game game;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        PlayerPrefs.DeleteAll();
        Engine.Out = output;
    }

    // Starts the game at a scene (a restart keeps the saved prefs) and plays the commands, one a line.
    protected string Start(int scene, string commands = "")
    {
        game = new Game(scene);
        return Play(commands);
    }

    // Plays the commands and returns what the game printed meanwhile.
    protected string Play(string commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var line in commands.Split('\n')) game.Do(line.Trim());
        return output.ToString();
    }

    // The line that `show` printed for the named object, or null when it isn't on screen.
    protected static string Line(string shown, string name) =>
        shown.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l == name || l.StartsWith(name + " "));
}
