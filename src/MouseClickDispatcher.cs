using UnityEngine;

/// <summary>
/// Sends mouse buttons 0 to 2 to the MouseClickReceiver of the collider under the pointer. A
/// collider with no receiver swallows the event, as the field guard does.
/// </summary>
public class MouseClickDispatcher : MonoBehaviour
{
    /// <summary>
    /// Per button, the receiver the press began on: only it gets the click and the drag.
    /// </summary>
    private MouseClickReceiver[] itsPressedReceivers = new MouseClickReceiver[3];
    private Vector3 itsLastPosition;
    private bool itsActive;

    public void SetActive(bool theActive)
    {
        itsActive = theActive;
    }

    private void Update()
    {
        Vector3 thePosition = Input.mousePosition;
        bool theMoved = (thePosition.x != itsLastPosition.x) || (thePosition.y != itsLastPosition.y);
        MouseClickReceiver theReceiver;

        if (itsActive == true)
        {
            for (int i = 0; i < 3; i++)
            {
                if (Input.GetMouseButtonDown(i) == true)
                {
                    theReceiver = PickReceiver();
                    itsPressedReceivers[i] = theReceiver;

                    if (theReceiver != null)
                    {
                        theReceiver.MouseDown(i);
                    }
                }
                else if (Input.GetMouseButtonUp(i) == true)
                {
                    theReceiver = PickReceiver();

                    if (theReceiver != null)
                    {
                        theReceiver.MouseUp(i);

                        if (theReceiver == itsPressedReceivers[i])
                        {
                            theReceiver.MouseClick(i);
                        }
                    }

                    itsPressedReceivers[i] = null;
                }
                else if ((Input.GetMouseButton(i) == true) && (theMoved == true) && (itsPressedReceivers[i] != null))
                {
                    itsPressedReceivers[i].MouseDrag(i);
                }
            }
        }

        itsLastPosition = thePosition;
    }

    private MouseClickReceiver PickReceiver()
    {
        Collider2D theCollider = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        MouseClickReceiver theReceiver = null;

        if (theCollider != null)
        {
            theReceiver = theCollider.GetComponent<MouseClickReceiver>();
        }

        return theReceiver;
    }
}
