// Stand-in for the Unity engine.
namespace UnityEngine;
public class Component : Object
{
    internal bool itsDestroyed;

    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() where T : class
    {
        return gameObject.GetComponent<T>();
    }
}
