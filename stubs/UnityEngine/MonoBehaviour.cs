// Stand-in for the Unity engine.
using System.Reflection;

namespace UnityEngine;
public class MonoBehaviour : Behaviour
{
    internal bool itsAwoken;
    internal bool itsStarted;

    public void StartCoroutine(System.Collections.IEnumerator theRoutine)
    {
        SceneHost.StartRoutine(this, theRoutine);
    }

    public static void print(object theMessage)
    {
        System.Console.WriteLine(theMessage);
    }

    /// <summary>
    /// Calls a message such as Awake by its name, as Unity does, where the script has it.
    /// </summary>
    internal void Send(string theMessage)
    {
        MethodInfo theMethod = GetType().GetMethod(theMessage, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        if (theMethod != null)
        {
            theMethod.Invoke(this, null);
        }
    }
}
