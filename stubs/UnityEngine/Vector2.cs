// Stand-in for the Unity engine.
namespace UnityEngine;
public struct Vector2
{
    public float x;
    public float y;

    public Vector2(float theX, float theY)
    {
        x = theX;
        y = theY;
    }

    public static implicit operator Vector2(Vector3 theVector) => new Vector2(theVector.x, theVector.y);
}
