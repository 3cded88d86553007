/*
 * Fades the background of the Camera on the same object from its current colour to a target. A
 * coroutine lerps the colour once each frame and finally sets it to the target exactly.
 */
using UnityEngine;

public class CameraBackgroundFader : MonoBehaviour
{
    private Camera itsCamera;

    private void Awake()
    {
        itsCamera = GetComponent<Camera>();
    }

    /// <summary>
    /// Moves the background from its current colour to theColor over theTime seconds.
    /// </summary>
    public void FadeColor(Color theColor, float theTime)
    {
        StartCoroutine(FadeSequence(itsCamera.backgroundColor, theColor, theTime));
    }

    private System.Collections.IEnumerator FadeSequence(Color theFrom, Color theTo, float theTime)
    {
        // A time of 0 or less skips the loop and sets the target colour at once.
        for (float theElapsed = 0.0f; theElapsed < theTime; theElapsed = theElapsed + Time.deltaTime)
        {
            itsCamera.backgroundColor = Color.Lerp(theFrom, theTo, theElapsed / theTime);
            yield return null;
        }

        itsCamera.backgroundColor = theTo;
    }
}
