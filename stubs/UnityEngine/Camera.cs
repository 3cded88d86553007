// Stand-in for the Unity engine.
namespace UnityEngine;
public class Camera : Behaviour
{
    [field: SerializeField] public Color backgroundColor { get; set; }

    /// <summary>
    /// The first camera in the scene, where the scene puts its main one.
    /// </summary>
    public static Camera main => SceneHost.itsObjects.Find(theObject => theObject.GetComponent<Camera>() != null).GetComponent<Camera>();

    /// <summary>
    /// A screen point is the world point with the same x and y.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 thePosition) => thePosition;
}
