/*
 * Keeps the current score and shows it. At game end it hands the total to the result display, then
 * offers it to a high-score table that is loaded from and saved to user data as 17 bytes.
 */
using UnityEngine;

public class GameScoreManager : MonoBehaviour
{
    [SerializeField] private UserDataManager itsUserData = null;
    [SerializeField] private NumberDisplay itsScoreDisplay = null;
    [SerializeField] private ResultAction itsResultAction = null;
    [SerializeField] private RecordDisplay itsRecordDisplay = null;
    private HighScoreTable itsHighScoreTable = new HighScoreTable(8);
    private int itsScore;

    private void Start()
    {
        byte[] theByteArray = itsUserData.ReadBytes();

        if (theByteArray != null)
        {
            // Saved data of any other length, or no data at all, starts an empty table.
            if (theByteArray.Length == 17)
            {
                itsHighScoreTable.LoadByteArrey(theByteArray, 17);
            }
            else
            {
                itsHighScoreTable.ClearTable();
            }
        }
        else
        {
            itsHighScoreTable.ClearTable();
        }

        itsRecordDisplay.SetRecord(itsHighScoreTable);
    }

    public void GameStart()
    {
        itsScore = 0;
        itsScoreDisplay.SetValue(itsScore);
    }

    public void AddScore(int theScore)
    {
        // Capped at 99999.
        itsScore = Mathf.Min(itsScore + theScore, 99999);
        itsScoreDisplay.SetValue(itsScore);
    }

    public void GameEnd(int theBonus)
    {
        // The end bonus is added here, outside AddScore.
        itsScore = itsScore + theBonus;
        itsScoreDisplay.SetValue(itsScore);

        itsResultAction.ShowResult(itsScore, ResultClosed);
    }

    public void ClearDisplay()
    {
        itsScoreDisplay.ResetValue();
    }

    private void ResultClosed()
    {
        // Only when TestScore returns true is the record display refreshed and shown and the table
        // written back.
        if (itsHighScoreTable.TestScore(itsScore) == true)
        {
            itsRecordDisplay.SetRecord(itsHighScoreTable);

            itsRecordDisplay.ShowRecord(true);

            itsUserData.WriteBytes(itsHighScoreTable.MakeByteArrey(17));
        }
    }
}
