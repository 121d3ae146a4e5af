using UnityEngine;
using UnityEngine.UI;

public static class Highway
{
    public static void Build()
    {
    }
}
