// Stand-in for the Unity engine.
namespace UnityEngine;
public static class Mathf
{
    public static float Max(float theA, float theB) => System.Math.Max(theA, theB);

    public static int Min(int theA, int theB) => System.Math.Min(theA, theB);

    public static float Sqrt(float theValue) => System.MathF.Sqrt(theValue);

    public static int FloorToInt(float theValue) => (int)System.MathF.Floor(theValue);
}
