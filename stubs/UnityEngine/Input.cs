// Stand-in for the Unity engine.
namespace UnityEngine;
public static class Input
{
    internal static bool[] itsHeld = new bool[3];
    internal static bool[] itsDown = new bool[3];
    internal static bool[] itsUp = new bool[3];

    /// <summary>
    /// Set from inside this assembly; Unity reads the real pointer.
    /// </summary>
    public static Vector3 mousePosition { get; internal set; }

    public static bool GetMouseButtonDown(int theButton) => itsDown[theButton];

    public static bool GetMouseButton(int theButton) => itsHeld[theButton];

    public static bool GetMouseButtonUp(int theButton) => itsUp[theButton];
}
