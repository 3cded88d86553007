/*
 * Builds the 20 by 20 cell grid, links each cell to its neighbours and applies one game's rules as
 * the cells report their cuts. GameStart fills every cell and activates the outer ring. Each click
 * spends one of the remaining cuts, each removed cell triggers CellTest, which fades enclosed
 * groups for score and extra cuts, and the end of a chain decides whether play goes on or the game
 * ends. GameEndSequence then calls the three delegates given to SetDelegate, so SetDelegate must
 * be called before any game can end.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameFieldController : MonoBehaviour
{
    private enum enumFieldPhase
    {
        INIT,
        STANDBY,
        RUN,
        CUT,
        END
    }

    [SerializeField] private GameObject itsCellPrefab = null;
    [SerializeField] private GameObject itsFieldGuard = null;
    [SerializeField] private NumberDisplay itsRemainDisplay = null;
    /// <summary>
    /// The index is row * 20 + column, with the row as local y and the column as local x.
    /// </summary>
    private GameCellController[] itsGameCells = new GameCellController[400];
    private GameScoreManager itsScoreManager;
    private int itsCutRemain;
    /// <summary>
    /// Time.time before which GameEndSequence waits, so the last fade and its sound can play out
    /// first.
    /// </summary>
    private float itsGameBusyTime;
    private bool itsGameEndFlag;
    private enumFieldPhase itsPhase;
    private System.Action itsGameEndSignal;
    private System.Action itsGameEndingSignal;
    private System.Action itsGameEndedSignal;

    private void Awake()
    {
        itsScoreManager = GetComponent<GameScoreManager>();
    }

    private void Start()
    {
        Transform theParent = transform.Find("GameCells");
        Vector3 thePosition = new Vector3(0.0f, 0.0f, 0.0f);
        GameObject theObject;
        GameCellController theCell;
        int i, j, k;

        for (j = 0; j < 20; j++)
        {
            thePosition.y = j;

            for (i = 0; i < 20; i++)
            {
                k = j * 20 + i;
                thePosition.x = i;

                theObject = Instantiate(itsCellPrefab, theParent);
                // For example, row 2 and column 5 give k = 45 and the name GameCell_045.
                theObject.name = "GameCell_" + k.ToString("D3");
                theObject.transform.localPosition = thePosition;
                itsGameCells[k] = theObject.GetComponent<GameCellController>();
            }
        }

        // Direction 0 points to the row above (k + 20), 1 to the column right, 2 to the row below,
        // 3 to the column left; each cell registers itself as that neighbour of the cell next to
        // it.
        for (j = 0; j < 20; j++)
        {
            for (i = 0; i < 20; i++)
            {
                k = j * 20 + i;
                theCell = itsGameCells[k];

                if (0 < j)
                {
                    itsGameCells[k - 20].SetNeighbor(0, theCell);
                }

                if (0 < i)
                {
                    itsGameCells[k - 1].SetNeighbor(1, theCell);
                }

                if (j < 19)
                {
                    itsGameCells[k + 20].SetNeighbor(2, theCell);
                }

                if (i < 19)
                {
                    itsGameCells[k + 1].SetNeighbor(3, theCell);
                }
            }
        }

        // Every cell shares this callback, so it must be registered before any cell can be
        // clicked.
        GameCellController.SetupCells(CellPeriod);

        itsPhase = enumFieldPhase.STANDBY;
    }

    public void GameStart()
    {
        int i;

        // PlaceCell only affects STANDBY cells, so a cell still fading from the last game keeps
        // its state.
        for (i = 0; i < 400; i++)
        {
            itsGameCells[i].PlaceCell();
        }

        // Activates the outer ring: row 0, row 19, and columns 19 and 0 (index 20 + i * 20 is
        // column 0 of rows 1..19).
        for (i = 0; i < 19; i++)
        {
            itsGameCells[i].Activate();
            itsGameCells[399 - i].Activate();

            itsGameCells[19 + i * 20].Activate();
            itsGameCells[20 + i * 20].Activate();
        }

        itsGameBusyTime = 0.0f;
        itsGameEndFlag = false;
        itsFieldGuard.SetActive(false);
        itsCutRemain = 20;
        itsRemainDisplay.SetValue(itsCutRemain);
        itsScoreManager.GameStart();

        AudioClipPlayer.PlayStart();

        itsPhase = enumFieldPhase.RUN;
    }

    /// <summary>
    /// Receives 0 on a click, 1 after each cell of a chain is removed, and 2 when the chain stops.
    /// </summary>
    private void CellPeriod(int theStatus)
    {
        switch (theStatus)
        {
            case 1:
                CellTest();
                break;

            case 2:
                if (itsCutRemain < 1)
                {
                    itsGameEndFlag = true;
                }

                // Example: with 2 cuts left when a chain stops, the display blinks and the alert
                // plays; at 0 only the end path runs.
                if ((itsCutRemain <= 3) && (0 < itsCutRemain))
                {
                    itsRemainDisplay.Blink(3);
                    AudioClipPlayer.PlayAlart();
                }

                if (itsGameEndFlag == true)
                {
                    //  GameEnd
                    itsPhase = enumFieldPhase.END;

                    // Keeps a later busy time set by CellTest (1.5 s after a fade) instead of
                    // shortening it.
                    itsGameBusyTime = Mathf.Max(itsGameBusyTime, Time.time + 0.5f);

                    StartCoroutine(GameEndSequence());
                }
                else
                {
                    //  Activate
                    itsFieldGuard.SetActive(false);

                    itsPhase = enumFieldPhase.RUN;
                }
                break;

            case 0:
                //  CellCutStart
                itsPhase = enumFieldPhase.CUT;
                itsFieldGuard.SetActive(true);

                itsCutRemain--;
                itsRemainDisplay.SetValue(itsCutRemain);
                break;
        }
    }

    private System.Collections.IEnumerator GameEndSequence()
    {
        yield return new WaitWhile(() => Time.time < itsGameBusyTime);

        itsGameEndSignal();

        // The cuts still left are added to the score as a bonus; after an abort this is 0.
        itsScoreManager.GameEnd(itsCutRemain);

        yield return new WaitForSeconds(0.5f);

        itsGameEndingSignal();

        yield return new WaitForSeconds(3.0f);

        itsPhase = enumFieldPhase.STANDBY;
        itsGameEndedSignal();
    }

    private void CellTest()
    {
        int theMarkedCount = 0;
        int theCutCount = 0;
        int i, j, k;

        for (i = 0; i < 399; i++)
        {
            itsGameCells[i].TestStart();
        }

        // Flood fill from every border cell clears the flags of cells joined to the border through
        // occupied cells.
        for (i = 0; i < 19; i++)
        {
            itsGameCells[i].TestMark();
            itsGameCells[399 - i].TestMark();

            itsGameCells[19 + i * 20].TestMark();
            itsGameCells[20 + i * 20].TestMark();
        }

        // Only the inner 18 by 18 cells are judged, so border cells never fade and never count
        // toward the remaining total.
        for (j = 1; j < 19; j++)
        {
            for (i = 1; i < 19; i++)
            {
                k = j * 20 + i;

                switch (itsGameCells[k].TestEnd())
                {
                    case 1:
                        theMarkedCount++;
                        break;

                    case 2:
                        theCutCount++;
                        break;
                }
            }
        }

        // Example: 10 faded cells add 100 points and 3 cuts (the floor of sqrt 10, about 3.16) and
        // play the fade sound at 0.1 of its volume. 100 or more cells play it at full rate.
        if (0 < theCutCount)
        {
            itsScoreManager.AddScore(theCutCount * theCutCount);
            itsCutRemain = itsCutRemain + Mathf.FloorToInt(Mathf.Sqrt(theCutCount));
            itsRemainDisplay.SetValue(itsCutRemain);

            // This overwrites rather than extends the busy time, so the end waits 1.5 s after the
            // latest fade.
            itsGameBusyTime = Time.time + 1.5f;

            AudioClipPlayer.PlayFade(Mathf.Min(theCutCount, 100) * 0.01f);
        }

        // When no inner cell is still occupied, the game ends as soon as this chain stops.
        if (theMarkedCount == 0)
        {
            itsGameEndFlag = true;
        }
    }

    public void CleanField()
    {
        for (int i = 0; i < 400; i++)
        {
            itsGameCells[i].ResetCell();
        }

        itsRemainDisplay.ResetValue();
        itsScoreManager.ClearDisplay();
    }

    /// <summary>
    /// During RUN it starts the end with no cuts left and returns false. It returns true only when
    /// the game is already ending. During a chain, or in STANDBY, it does nothing and returns
    /// false.
    /// </summary>
    public bool GameAbort()
    {
        bool theResult = false;

        if (itsPhase == enumFieldPhase.RUN)
        {
            //  Abort
            itsPhase = enumFieldPhase.END;

            itsCutRemain = 0;
            itsRemainDisplay.SetValue(itsCutRemain);

            itsGameBusyTime = Mathf.Max(itsGameBusyTime, Time.time + 0.5f);

            StartCoroutine(GameEndSequence());
        }
        else if (itsPhase == enumFieldPhase.END)
        {
            //  Discard
            theResult = true;
        }

        return theResult;
    }

    public void SetDelegate(System.Action theGameEndSignal, System.Action theGameEndingSignal, System.Action theGameEndedSignal)
    {
        itsGameEndSignal = theGameEndSignal;
        itsGameEndingSignal = theGameEndingSignal;
        itsGameEndedSignal = theGameEndedSignal;
    }
}
