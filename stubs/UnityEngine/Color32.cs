// Stand-in for the Unity engine.
namespace UnityEngine;
public struct Color32
{
    public byte r;
    public byte g;
    public byte b;
    public byte a;

    public Color32(byte theR, byte theG, byte theB, byte theA)
    {
        r = theR;
        g = theG;
        b = theB;
        a = theA;
    }

    public static implicit operator Color(Color32 theColor) => new Color(theColor.r / 255.0f, theColor.g / 255.0f, theColor.b / 255.0f, theColor.a / 255.0f);
}
