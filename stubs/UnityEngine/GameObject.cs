// Stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine;
public class GameObject : Object
{
    internal List<Component> itsComponents = new List<Component>();
    private bool itsActive = true;

    public GameObject(string theName)
    {
        name = theName;
        transform = (Transform)Attach(new Transform());
        SceneHost.itsObjects.Add(this);
    }

    public Transform transform { get; }

    public bool activeSelf => itsActive;

    public bool activeInHierarchy => (itsActive == true) && ((transform.parent == null) || (transform.parent.gameObject.activeInHierarchy == true));

    /// <summary>
    /// This stub only stores the flag; Unity also sends OnEnable or OnDisable to the object's
    /// scripts.
    /// </summary>
    public void SetActive(bool theActive)
    {
        itsActive = theActive;
    }

    /// <summary>
    /// Awake comes at once in a running scene; while a scene loads, it waits for the load.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        T theComponent = (T)Attach(new T());

        SceneHost.Wake();
        return theComponent;
    }

    public T GetComponent<T>() where T : class
    {
        foreach (Component theComponent in itsComponents)
        {
            if (theComponent is T theResult)
            {
                return theResult;
            }
        }

        return null;
    }

    internal Component Attach(Component theComponent)
    {
        theComponent.gameObject = this;
        itsComponents.Add(theComponent);
        return theComponent;
    }
}
