// The scenes, registered by build index and name; each is built in code when it is loaded.
using System;
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        Add(0, "mainmenu", Menu.Build);
        Add(1, "streetrace", Race.Build);
        Add(2, "tournament", Race.Build);
        Add(3, "bossrace", Race.Build);
        Add(4, "loadingscence", Loading.Build);
        Add(5, "highway", Highway.Build);
    }

    static void Add(int index, string name, Action build) => Engine.AddScene(index, name, () => { Game.Buttons.Clear(); build(); });
}
