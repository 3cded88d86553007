/*
 * Writes an integer into the Text on its own object, clears that text, or blinks it with a
 * coroutine.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumberDisplay : MonoBehaviour
{
    private Text itsText;

    private void Awake()
    {
        itsText = GetComponent<Text>();
    }

    public void SetValue(int theValue)
    {
        itsText.text = theValue.ToString();
    }

    public void ResetValue()
    {
        itsText.text = "";
    }

    /// <summary>
    /// Hides and shows the number theCount times, and leaves it shown.
    /// </summary>
    public void Blink(int theCount)
    {
        StartCoroutine(BlinkSequence(theCount));
    }

    private System.Collections.IEnumerator BlinkSequence(int theCount)
    {
        for (int i = 0; i < theCount; i++)
        {
            // Each blink is 0.2 s hidden and then 0.2 s shown, so 3 blinks take 1.2 s; a count of
            // 0 or less does nothing.
            itsText.enabled = false;
            yield return new WaitForSeconds(0.2f);

            itsText.enabled = true;
            yield return new WaitForSeconds(0.2f);
        }
    }
}
