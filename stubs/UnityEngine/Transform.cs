// Stand-in for the Unity engine.
using System.Collections.Generic;

namespace UnityEngine;
public class Transform : Component
{
    internal List<Transform> itsChildren = new List<Transform>();

    public Transform parent { get; private set; }

    [field: SerializeField] public Vector3 localPosition { get; set; }

    [field: SerializeField] public Vector3 localEulerAngles { get; set; }

    /// <summary>
    /// The world position: the sum of the local positions up the parents.
    /// </summary>
    public Vector3 position => (parent == null) ? localPosition : parent.position + localPosition;

    /// <summary>
    /// Keeps the local position.
    /// </summary>
    public void SetParent(Transform theParent)
    {
        parent = theParent;
        theParent.itsChildren.Add(this);
    }

    /// <summary>
    /// A direct child by name.
    /// </summary>
    public Transform Find(string theName)
    {
        return itsChildren.Find(theChild => theChild.gameObject.name == theName);
    }
}
