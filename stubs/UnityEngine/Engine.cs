// Stand-in for the Unity engine: the frame loop, scenes, cloning and destroying, contacts reported by the host,
// time, the application and debug output. `Engine` is the host-facing part: the host registers scenes, steps frames
// and reports contacts through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        public static TextWriter Out = Console.Out;
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static double time;
        internal static int frame;
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        internal static int? nextScene;
        internal static AsyncOperation loading;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static void AddScene(int index, string name, Action build) => scenes[index] = (name, build);
        internal static int SceneIndex(string name) => scenes.First(s => s.Value.name == name).Key;

        // A fresh start of the program: no objects, time and input cleared, saved prefs read back.
        public static void Reset()
        {
            Clear();
            time = frame = 0;
            Time.timeScale = 1;
            quit = false;
            Input.Reset();
            Debug.Reset();
            PlayerPrefs.Load();
        }

        static void Clear()
        {
            foreach (var g in objects) Kill(g);
            objects.Clear();
            doomed.Clear();
            nextScene = null;
            loading = null;
        }

        public static void LoadScene(int index)
        {
            Clear();
            Application.loadedLevel = index;
            scenes[index].build();
        }

        public static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);
        public static GameObject Find(string name) => Active().FirstOrDefault(g => g.name == name);
        // Objects used as prefabs stay out of the scene until cloned.
        public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

        public static void Frame()
        {
            frame++;
            time += Step * Time.timeScale;
            // Bodies move once per frame before any script runs, and no FixedUpdate message is
            // sent; Unity can run several or no physics steps in a frame and calls FixedUpdate in
            // each.
            foreach (var body in Active().SelectMany(g => g.GetComponents<Rigidbody>())) body.Move();
            var scripts = Active().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            foreach (var s in scripts) if (!s.started && Runs(s)) { s.started = true; Send(s, "Start"); }
            foreach (var s in scripts) if (s.started && Runs(s)) Send(s, "Update");
            foreach (var s in scripts)
                foreach (var c in s.coroutines.ToList())
                    if (s.coroutines.Contains(c) && s.gameObject.activeInHierarchy && !s.destroyed && c.yieldFrame < frame && time >= c.resumeAt - 1e-4) Resume(s, c);
            foreach (var s in scripts) if (s.started && Runs(s)) Send(s, "LateUpdate");
            Input.EndFrame();
            foreach (var d in doomed.Where(d => d.at <= time + 1e-4).ToList()) { doomed.Remove(d); Kill(d.obj); }
            objects.RemoveAll(g => g.destroyed);
            if (loading != null && loading.allowSceneActivation && loading.progress >= 0.9f) { nextScene = loading.scene; loading.isDone = true; }
            else if (loading != null) loading.progress = Math.Min(0.9f, loading.progress + 0.1f);
            if (nextScene is int n) LoadScene(n);
        }

        public static void Wait(float seconds) { for (int i = 0; i < Math.Round(seconds / Step); i++) if (!quit) Frame(); }

        static bool Runs(MonoBehaviour s) => s.enabled && !s.destroyed && s.gameObject.activeInHierarchy;

        // Messages go to the scripts by name, private or not; a script's exception is printed and the frame goes on.
        internal static void Send(MonoBehaviour s, string message, params object[] args)
        {
            var key = (s.GetType(), message);
            if (!messages.TryGetValue(key, out var m))
                messages[key] = m = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(s, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.Log($"{e.InnerException.GetType().Name} in {s.GetType().Name}.{message}: {e.InnerException.Message}"); }
        }

        internal static void Resume(MonoBehaviour s, Coroutine c)
        {
            try
            {
                if (c.routine.MoveNext())
                {
                    c.yieldFrame = frame;
                    // Only WaitForSeconds delays the routine; any other yielded value resumes it
                    // in the next frame, whereas Unity waits for a yielded coroutine to finish.
                    c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
                    return;
                }
            }
            catch (Exception e) { Debug.Log($"{e.GetType().Name} in {s.GetType().Name} coroutine: {e.Message}"); }
            s.coroutines.Remove(c);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            double at = time + t;
            int i = doomed.FindIndex(d => ReferenceEquals(d.obj, obj));
            if (i < 0) doomed.Add((obj, at));
            else if (at < doomed[i].at) doomed[i] = (obj, at);
        }

        /// <summary>
        /// No OnDestroy message is sent here, unlike Unity, which calls it on each destroyed
        /// script.
        /// </summary>
        static void Kill(Object obj)
        {
            if (obj is GameObject g)
            {
                foreach (var t in g.Tree().ToList())
                    foreach (var c in t.components) Kill(c);
                foreach (var t in g.Tree()) t.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                (c as MonoBehaviour)?.StopAllCoroutines();
            }
        }

        // Instantiate: the whole object with its children and components; references inside point at the clone's own parts.
        internal static T Clone<T>(T original, (Vector3 p, Quaternion r)? place) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.parent = null;
            copy.transform.position = place?.p ?? source.transform.position;
            copy.transform.rotation = place?.r ?? source.transform.rotation;
            foreach (var c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject g, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { tag = g.tag };
            copy.SetActive(g.activeSelf);
            copy.components.Clear();
            map[g] = copy;
            foreach (var c in g.components.Where(c => !c.destroyed))
            {
                var cc = (Component)c.CloneRaw();
                copy.Attach(cc);
                if (cc is MonoBehaviour m) { m.started = false; m.coroutines = new List<Coroutine>(); }
                if (cc is Transform t) { t.children = new List<Transform>(); copy.transform = t; }
                map[c] = cc;
            }
            foreach (var child in g.transform.children)
            {
                var cc = CopyTree(child.gameObject, map).transform;
                Vector3 lp = cc.localPosition; Quaternion lr = cc.localRotation;
                cc.parent = copy.transform;
                cc.localPosition = lp; cc.localRotation = lr;
            }
            return copy;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return v;
        }

        // Contacts reported by the host: triggers where either collider is one, else collisions; both sides are told.
        public static void Touch(GameObject a, GameObject b) => Contact(a, b, "Enter");
        public static void Part(GameObject a, GameObject b) => Contact(a, b, "Exit");

        static void Contact(GameObject a, GameObject b, string phase)
        {
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            bool trigger = (ca != null && ca.isTrigger) || (cb != null && cb.isTrigger);
            foreach (var (self, other, oc) in new[] { (a, b, cb), (b, a, ca) })
            {
                // An object without a collider is given one so the trigger has an argument, and a
                // collision's single contact is the midpoint of the two positions; Unity reports
                // contacts only between objects with colliders, at the real touching points.
                object arg = trigger ? (oc ?? other.AddComponent<Collider>())
                    : new Collision(other, (a.transform.position + b.transform.position) / 2);
                foreach (var s in self.GetComponents<MonoBehaviour>())
                    if (self.activeInHierarchy) Send(s, (trigger ? "OnTrigger" : "OnCollision") + phase, arg);
            }
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        /// <summary>
        /// A fixed step scaled by timeScale, where Unity measures the real frame time;
        /// fixedDeltaTime is not settable here.
        /// </summary>
        public static float deltaTime => Engine.Step * timeScale;
        public static float smoothDeltaTime => deltaTime;
        public static float fixedDeltaTime => Engine.Step;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void LoadLevel(string name) => SceneManager.LoadScene(Engine.SceneIndex(name));
        /// <summary>
        /// Only sets the flag that stops Engine.Wait and prints; Unity closes the player.
        /// </summary>
        public static void Quit() { Engine.quit = true; Engine.Out.WriteLine("Application.Quit"); }
        /// <summary>
        /// These print a line instead of opening a browser or writing an image file.
        /// </summary>
        public static void OpenURL(string url) => Engine.Out.WriteLine("OpenURL " + url);
        public static void CaptureScreenshot(string filename, int superSize) => Engine.Out.WriteLine($"CaptureScreenshot {filename} x{superSize}");
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Debug
    {
        static string last;
        static int repeats, lastFrame;
        internal static void Reset() { last = null; repeats = 0; }
        // A message repeated frame after frame is printed once, then counted.
        public static void Log(object message)
        {
            string text = message?.ToString() ?? "Null";
            bool again = text == last && Engine.frame <= lastFrame + 1;
            lastFrame = Engine.frame;
            if (again) { repeats++; return; }
            if (repeats > 1) Engine.Out.WriteLine($"(\"{last}\" repeated {repeats} times)");
            last = text;
            repeats = 1;
            Engine.Out.WriteLine(text);
        }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static void LoadScene(int index) => Engine.nextScene = index;
        public static AsyncOperation LoadSceneAsync(int index) => Engine.loading = new AsyncOperation { scene = index };
    }
}
