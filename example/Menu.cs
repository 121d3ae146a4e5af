using UnityEngine;
using UnityEngine.UI;

public static class Menu
{
    public static void Build()
    {
    }
}
