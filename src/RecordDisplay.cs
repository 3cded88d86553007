/*
 * Fills the Text on its own object with a HighScoreTable's scores, and shows or hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecordDisplay : MonoBehaviour
{
    private Text itsText;

    private void Awake()
    {
        itsText = GetComponent<Text>();
    }

    /// <summary>
    /// The scores, ranked, one a line.
    /// </summary>
    public void SetRecord(HighScoreTable theTable)
    {
        int[] theScores = theTable.GetScores();
        string[] theLines = new string[theScores.Length];

        for (int i = 0; i < theScores.Length; i++)
        {
            // Ranks start at 1: scores {900, 400} give "1. 900" and "2. 400".
            theLines[i] = (i + 1).ToString() + ". " + theScores[i].ToString();
        }

        itsText.text = string.Join("\n", theLines);
    }

    public void ShowRecord(bool theShow)
    {
        itsText.enabled = theShow;
    }
}
