// Stand-in for the Unity engine.
namespace UnityEngine;
public static class Random
{
    private static System.Random itsGenerator = new System.Random();

    public static void InitState(int theSeed)
    {
        itsGenerator = new System.Random(theSeed);
    }

    /// <summary>
    /// From theMin up to, but not including, theMax.
    /// </summary>
    public static int Range(int theMin, int theMax) => itsGenerator.Next(theMin, theMax);
}
