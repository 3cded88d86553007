// Stand-in for the Unity engine.
namespace UnityEngine;
public static class Time
{
    internal static int itsFrame;

    public static float deltaTime => 0.02f;

    public static float time => itsFrame * deltaTime;
}
