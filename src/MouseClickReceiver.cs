using UnityEngine;

/// <summary>
/// Sits beside a clickable object's collider and hands MouseClickDispatcher's events on; each
/// handler gets the mouse button number, and a null one is skipped.
/// </summary>
public class MouseClickReceiver : MonoBehaviour
{
    private System.Action<int> itsClickAction;
    private System.Action<int> itsDownAction;
    private System.Action<int> itsUpAction;
    private System.Action<int> itsDragAction;

    public void SetDelegate(System.Action<int> theClickAction, System.Action<int> theDownAction, System.Action<int> theUpAction, System.Action<int> theDragAction)
    {
        itsClickAction = theClickAction;
        itsDownAction = theDownAction;
        itsUpAction = theUpAction;
        itsDragAction = theDragAction;
    }

    public void MouseClick(int theButton)
    {
        itsClickAction?.Invoke(theButton);
    }

    public void MouseDown(int theButton)
    {
        itsDownAction?.Invoke(theButton);
    }

    public void MouseUp(int theButton)
    {
        itsUpAction?.Invoke(theButton);
    }

    public void MouseDrag(int theButton)
    {
        itsDragAction?.Invoke(theButton);
    }
}
