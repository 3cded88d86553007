// Stand-in for the Unity engine.
namespace UnityEngine;
public class WaitWhile
{
    internal System.Func<bool> itsCondition;

    public WaitWhile(System.Func<bool> theCondition)
    {
        itsCondition = theCondition;
    }
}
