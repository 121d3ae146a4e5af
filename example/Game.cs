// The host's commands: what a player does, passed on to the engine stand-in. Each input command is followed by
// one frame, the frame in which Unity would hand it to the scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns each text command into calls on the engine and on the loaded scene's scripts, keeping a
/// registry of buttons that Click checks so presses on hidden or disabled buttons are refused.
/// </summary>
public class Game
{
    // The UI buttons wired to each "Type.method" in the scene now loaded.
    public static readonly Dictionary<string, List<Button>> Buttons = new Dictionary<string, List<Button>>();

    /// <summary>
    /// The engine is reset and the scenes registered before the requested index is loaded.
    /// </summary>
    public Game(int scene)
    {
        Engine.Reset();
        Scenes.Register();
        Engine.LoadScene(scene);
    }

    public bool Over => Engine.quit;

    public void Do(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # are skipped without running a frame.
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            case "click": Click(w[1], w.Length > 2 ? w[2] : null); break;
            case "key": Input.SetKey(Enum.Parse<KeyCode>(w[1]), true); break;
            case "keyup": Input.SetKey(Enum.Parse<KeyCode>(w[1]), false); break;
            case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); break;
            case "mouse": Input.SetMouse(Number(w[1]), Number(w[2])); break;
            // wait and show return early, as does an unknown command, so only the input commands
            // are followed by a frame.
            case "wait": Engine.Wait(Number(w[1])); return;
            case "touch": case "part": Contact(w[0], w[1], w[2]); break;
            case "show": Show(w.Length > 1 ? w[1] : null); return;
            default: Engine.Out.WriteLine("unknown command: " + line); return;
        }
        // No frame runs once a command has made the game quit.
        if (!Over) Engine.Frame();
    }

    /// <summary>
    /// Parsed with the invariant culture, so 0.5 reads the same whatever the machine's locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>
    /// The off check applies only to targets with registered buttons: if every button under the key
    /// is destroyed, disabled or inside an inactive object, the press is refused, while a target
    /// with no buttons is invoked directly.
    /// </summary>
    static void Click(string target, string arg)
    {
        string[] tm = target.Split('.');
        if (Buttons.TryGetValue(target, out var buttons) && !buttons.Any(b => b && b.enabled && b.gameObject.activeInHierarchy))
        {
            Engine.Out.WriteLine($"{target}: the button is off");
            return;
        }
        // The script is the first active MonoBehaviour whose type name equals the part before the
        // dot, so the match is case-sensitive and ignores namespaces.
        var script = Engine.Active().SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == tm[0]);
        var method = script?.GetType().GetMethod(tm[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method == null) { Engine.Out.WriteLine($"{target}: nothing to click"); return; }
        var p = method.GetParameters();
        // With a parameter, arg is converted to that parameter's type, so click
        // RoadMOvment.setRace 1 passes 1; an exception thrown inside the method is printed by type
        // and message rather than ending the run.
        try { method.Invoke(script, p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture) }); }
        catch (TargetInvocationException e) { Engine.Out.WriteLine($"{e.InnerException.GetType().Name} in {target}: {e.InnerException.Message}"); }
    }

    static void Contact(string what, string a, string b)
    {
        GameObject ga = Engine.Find(a), gb = Engine.Find(b);
        // If both names are missing, the message names a.
        if (!ga || !gb) { Engine.Out.WriteLine($"no active object named {(ga ? b : a)}"); return; }
        if (what == "touch") Engine.Touch(ga, gb); else Engine.Part(ga, gb);
    }

    // The screen: active objects with their texts, images, bars, buttons and sliders; the named one with its position.
    static void Show(string name)
    {
        // Starting only from root objects, each active object is printed once, indented two spaces
        // per level, and an inactive one hides its whole subtree.
        foreach (var root in Engine.Active().Where(g => g.transform.parent == null)) Show(root, 0, name);
    }

    static void Show(GameObject g, int depth, string name)
    {
        if (!g.activeInHierarchy) return;
        string line = new string(' ', 2 * depth) + g.name;
        foreach (var c in g.GetComponents<Component>())
            line += c switch
            {
                Text t => $" \"{t.text}\"",
                Image i => $" image{(i.sprite ? " " + i.sprite.name : "")} fill={i.fillAmount:F2}",
                Button b => b.enabled ? " button" : " button(off)",
                Slider s => $" slider={s.value:F2}",
                Camera cam => cam.enabled ? " camera" : " camera(off)",
                _ => "",
            };
        if (g.name == name) line += $" at {g.transform.position}";
        Engine.Out.WriteLine(line);
        for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, depth + 1, name);
    }
}
