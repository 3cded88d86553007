using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The full-screen cover. A single scene instance serves static calls, which may come before its
/// Awake, so what they set is kept in static fields. The scene opens covered in the default colour.
/// </summary>
public class GlobalFader : MonoBehaviour
{
    private static GlobalFader itsFaderInstance;
    private static Color itsDefaultColor = Color.black;
    private static float itsStartTime;
    private static System.Action itsStartAction;
    private static System.Action itsStartEndAction;
    private Image itsImage;

    private void Awake()
    {
        itsFaderInstance = this;
        itsImage = GetComponent<Image>();
        itsImage.color = itsDefaultColor;
    }

    private void Start()
    {
        itsStartAction();

        StartCoroutine(FadeSequence(itsDefaultColor, GetClear(itsDefaultColor), itsStartTime, itsStartEndAction));
    }

    /// <summary>
    /// At the fader's Start: theStart, then the cover fades to clear over theTime, then theEnd.
    /// </summary>
    public static void SetStartAction(float theTime, System.Action theStart, System.Action theEnd)
    {
        itsStartTime = theTime;
        itsStartAction = theStart;
        itsStartEndAction = theEnd;
    }

    public static void SetDefaultColor(Color theColor)
    {
        itsDefaultColor = theColor;
    }

    public static void FadeOut(float theTime, Color theColor, System.Action theEnd)
    {
        itsFaderInstance.StartCoroutine(itsFaderInstance.FadeSequence(GetClear(theColor), theColor, theTime, theEnd));
    }

    private static Color GetClear(Color theColor)
    {
        return new Color(theColor.r, theColor.g, theColor.b, 0.0f);
    }

    private System.Collections.IEnumerator FadeSequence(Color theFrom, Color theTo, float theTime, System.Action theEnd)
    {
        for (float theElapsed = 0.0f; theElapsed < theTime; theElapsed = theElapsed + Time.deltaTime)
        {
            itsImage.color = Color.Lerp(theFrom, theTo, theElapsed / theTime);
            yield return null;
        }

        itsImage.color = theTo;
        theEnd();
    }
}
