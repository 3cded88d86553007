// Stand-in for the Unity engine.
namespace UnityEngine;
public class WaitForSeconds
{
    internal float itsSeconds;

    public WaitForSeconds(float theSeconds)
    {
        itsSeconds = theSeconds;
    }
}
