/*
 * Turns the Button on its own object on or off.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiButtonSwitcher : MonoBehaviour
{
    public void SetInteractable(bool theInteractable)
    {
        GetComponent<Button>().interactable = theInteractable;
    }
}
