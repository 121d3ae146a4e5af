using UnityEngine;
using UnityEngine.UI;

public static class Loading
{
    public static void Build()
    {
    }
}
