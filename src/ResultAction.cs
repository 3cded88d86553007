using UnityEngine;
using UnityEngine.UI;

public class ResultAction : MonoBehaviour
{
    private Text itsText;

    private void Awake()
    {
        itsText = GetComponent<Text>();
    }

    /// <summary>
    /// Shows the final score with the end sound for 3 seconds, then hides it and calls theClosed.
    /// </summary>
    public void ShowResult(int theScore, System.Action theClosed)
    {
        itsText.text = theScore.ToString();
        itsText.enabled = true;

        AudioClipPlayer.PlayEnd();

        StartCoroutine(ResultSequence(theClosed));
    }

    private System.Collections.IEnumerator ResultSequence(System.Action theClosed)
    {
        yield return new WaitForSeconds(3.0f);

        itsText.enabled = false;
        theClosed();
    }
}
