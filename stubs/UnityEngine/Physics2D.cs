// Stand-in for the Unity engine.
namespace UnityEngine;
public static class Physics2D
{
    /// <summary>
    /// The enabled collider of an active object under the point; where several overlap, the
    /// one with the lowest z.
    /// </summary>
    public static Collider2D OverlapPoint(Vector2 thePoint)
    {
        BoxCollider2D theResult = null;

        foreach (GameObject theObject in SceneHost.itsObjects)
        {
            BoxCollider2D theBox = theObject.GetComponent<BoxCollider2D>();

            if ((theBox != null) && (theBox.enabled == true) && (theObject.activeInHierarchy == true))
            {
                Vector3 theCentre = theObject.transform.position;

                if ((System.Math.Abs(thePoint.x - theCentre.x) <= theBox.size.x / 2) && (System.Math.Abs(thePoint.y - theCentre.y) <= theBox.size.y / 2)
                    && ((theResult == null) || (theCentre.z < theResult.transform.position.z)))
                {
                    theResult = theBox;
                }
            }
        }

        return theResult;
    }
}
