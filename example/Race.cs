using UnityEngine;
using UnityEngine.UI;

public static class Race
{
    public static void Build()
    {
    }
}
