// Stand-in for the Unity engine.
namespace UnityEngine;
public struct Color
{
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float theR, float theG, float theB, float theA)
    {
        r = theR;
        g = theG;
        b = theB;
        a = theA;
    }

    public static Color black => new Color(0.0f, 0.0f, 0.0f, 1.0f);

    public static Color red => new Color(1.0f, 0.0f, 0.0f, 1.0f);

    public static Color Lerp(Color theFrom, Color theTo, float theRate)
    {
        theRate = System.Math.Clamp(theRate, 0.0f, 1.0f);

        return new Color(theFrom.r + (theTo.r - theFrom.r) * theRate, theFrom.g + (theTo.g - theFrom.g) * theRate, theFrom.b + (theTo.b - theFrom.b) * theRate, theFrom.a + (theTo.a - theFrom.a) * theRate);
    }
}
