// Stand-in for the Unity engine.
namespace UnityEngine;
public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float theX, float theY, float theZ)
    {
        x = theX;
        y = theY;
        z = theZ;
    }

    public static Vector3 operator +(Vector3 theA, Vector3 theB) => new Vector3(theA.x + theB.x, theA.y + theB.y, theA.z + theB.z);
}
