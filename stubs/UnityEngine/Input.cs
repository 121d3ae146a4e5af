// Stand-in for the Unity engine: keys, tilt and axes as the host sets them, and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        A, C, D, E, F, P, Q, R, S, W, Escape, LeftShift, RightShift, LeftControl, RightControl, UpArrow, DownArrow, LeftArrow, RightArrow
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Vector3 acceleration { get; set; }
        static float mouseX, mouseY;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        // Horizontal and Vertical follow the arrow and WASD keys, as the default input settings do; the mouse axes give its move in this frame alone.
        public static float GetAxisRaw(string name) => name switch
        {
            "Horizontal" => Axis(KeyCode.D, KeyCode.RightArrow) - Axis(KeyCode.A, KeyCode.LeftArrow),
            "Vertical" => Axis(KeyCode.W, KeyCode.UpArrow) - Axis(KeyCode.S, KeyCode.DownArrow),
            "Mouse X" => mouseX,
            "Mouse Y" => mouseY,
            _ => 0,
        };
        static float Axis(KeyCode a, KeyCode b) => GetKey(a) || GetKey(b) ? 1 : 0;

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && held.Add(key)) down.Add(key);
            if (!pressed && held.Remove(key)) up.Add(key);
        }
        public static void SetMouse(float dx, float dy) { mouseX = dx; mouseY = dy; }
        internal static void EndFrame() { down.Clear(); up.Clear(); mouseX = mouseY = 0; }
        internal static void Reset() { held.Clear(); EndFrame(); acceleration = Vector3.zero; }
    }

    // Kept in PlayerPrefs.txt in the working folder, or the file that the PLAYERPREFS environment variable names.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

        public static void Load()
        {
            values.Clear();
            if (File.Exists(file))
                foreach (var line in File.ReadAllLines(file).Where(l => l.Contains('=')))
                    values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
        }
        static void Save() => File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v.StartsWith("s:") ? v.Substring(2) : "";
        public static void SetInt(string key, int value) { values[key] = "i:" + value; Save(); }
        public static void SetString(string key, string value) { values[key] = "s:" + value; Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }
    }
}
