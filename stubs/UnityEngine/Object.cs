// Stand-in for the Unity engine.
namespace UnityEngine;
public class Object
{
    public string name { get; set; }

    /// <summary>
    /// New component instances with the original's serialized fields, woken at once.
    /// </summary>
    public static GameObject Instantiate(GameObject theOriginal, Transform theParent)
    {
        GameObject theClone = SceneHost.Clone(theOriginal, theParent);

        SceneHost.Wake();
        return theClone;
    }

    /// <summary>
    /// Takes a component out at the end of the frame.
    /// </summary>
    public static void Destroy(Object theObject)
    {
        SceneHost.itsDestroyed.Add((Component)theObject);
    }
}
