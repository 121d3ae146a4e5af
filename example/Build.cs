// Building blocks for the scenes: plain objects with the fields, tags and children that the Inspector would set.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
    /// <summary>
    /// Parenting happens before localPosition is set, so x, y and z are relative to the parent, or
    /// world coordinates when there is none; a null tag keeps the object's default tag.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) g.tag = tag;
        return g;
    }

    // A plain object kept out of the scene until the scripts clone it.
    public static GameObject Prefab(string name, string tag = null) => Engine.Prefab(Obj(name, tag: tag));

    /// <summary>
    /// The optional setter runs on the new component before it is returned, so a scene can fill
    /// Inspector fields inline and still keep the component for later use.
    /// </summary>
    public static T Add<T>(this GameObject g, Action<T> set = null) where T : Component
    {
        var c = g.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Returns the same object so deactivation can close a chain, as in Ui(...).Off().
    /// </summary>
    public static GameObject Off(this GameObject g) { g.SetActive(false); return g; }

    public static Collider Box(this GameObject g, bool trigger = false, float sx = 1, float sy = 1, float sz = 1) =>
        g.Add<Collider>(c => { c.isTrigger = trigger; c.size = new Vector3(sx, sy, sz); });

    public static GameObject Ui(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        // The RectTransform is given at creation, so a Ui object's transform can later be cast to
        // RectTransform; its z is always 0.
        var g = new GameObject(name, typeof(RectTransform));
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    public static Text Text(string name, GameObject parent, string text = "") => Ui(name, parent).Add<Text>(t => t.text = text);

    public static Image Image(string name, GameObject parent, Sprite sprite = null, float x = 0, float y = 0) =>
        Ui(name, parent, x, y).Add<Image>(i => i.sprite = sprite);

    // A button wired to the scripts' methods, as "Type.method".
    public static Button Button(string name, GameObject parent, params string[] wires)
    {
        var b = Ui(name, parent).Add<Button>();
        // One button may be listed under several keys, such as a press and a release method, and
        // one key may collect several buttons; with no wires the button is registered under no
        // key.
        foreach (var w in wires)
        {
            if (!Game.Buttons.ContainsKey(w)) Game.Buttons[w] = new List<Button>();
            Game.Buttons[w].Add(b);
        }
        return b;
    }
}
