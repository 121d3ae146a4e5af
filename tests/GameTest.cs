// What every test shares: a prefs file of its own, cleared, and the host's commands played from a scene.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected Game game;
    readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
        PlayerPrefs.DeleteAll();
        Engine.Out = output;
    }

    public void Dispose() => File.Delete(prefs);

    // Starts the game at a scene (a restart keeps the saved prefs) and plays the commands, one a line.
    protected string Start(int scene, string commands = "")
    {
        game = new Game(scene);
        return Play(commands);
    }

    // Plays the commands and returns what the game printed meanwhile; a game played right prints no script exception.
    protected string Play(string commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var line in commands.Split('\n')) game.Do(line.Trim());
        Assert.DoesNotContain("Exception", output.ToString());
        return output.ToString();
    }

    // The line that `show` printed for the named object, or null when it isn't on screen.
    protected static string Line(string shown, string name) =>
        shown.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l == name || l.StartsWith(name + " "));

    // How many objects of that name are on screen.
    protected static int Count(string shown, string name) => shown.Split('\n').Count(l => l.Trim() == name || l.Trim().StartsWith(name + " "));

    // The position that `show NAME` printed last for the named object.
    protected static Vector3 Pos(string shown, string name)
    {
        string line = shown.Split('\n').Select(l => l.Trim()).Last(l => l.StartsWith(name + " ") && l.Contains(" at ("));
        float[] v = line.Substring(line.LastIndexOf(" at (") + 5).TrimEnd(')').Split(", ").Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(v[0], v[1], v[2]);
    }
}
