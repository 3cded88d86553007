/*
 * One grid cell of the game field; it carries a random arrow and can start or continue a chain of
 * cuts. A placed cell becomes clickable once it is activated. When it is clicked, or cut by a
 * neighbour, its arrow turns red. After a short delay the cell hides, cuts the neighbour its arrow
 * points at and activates the other three. Progress is reported to the field through the shared
 * static itsCutSignal: 0 for a chain start, 1 for one cell done and 2 for the chain being over.
 * The Test methods flag occupied cells, clear those flags by flood fill from the border and fade
 * the cells left enclosed.
 */
using UnityEngine;

public class GameCellController : MonoBehaviour
{
    private enum enumCellPhase
    {
        INIT,
        STANDBY,
        PLACE,
        ACTIVE,
        CUT,
        FADE
    }

    /// <summary>
    /// Seconds between a cell turning red and it vanishing and passing the cut on.
    /// </summary>
    private static float itsCutDelay = 0.125f;
    /// <summary>
    /// Indexed by direction: 0 is the row above, 1 the right, 2 the row below and 3 the left. Edge
    /// cells keep null in the slots that point off the field.
    /// </summary>
    private GameCellController[] itsNeighbors = new GameCellController[4];
    private BoxCollider2D itsCollider;
    private Transform itsArrowTransform;
    private SpriteRenderer itsRenderer;
    private SpriteRenderer itsArrowRenderer;
    private enumCellPhase itsPhase;
    private int itsDirection;
    /// <summary>
    /// Set by TestStart on occupied cells and cleared by the flood fill in TestMark. If it is still
    /// true at TestEnd, the cell has no path of occupied cells to a border cell.
    /// </summary>
    private bool itsTestFlag;
    /// <summary>
    /// Shared by every cell and set through SetupCells. It must be set before any click or cut, or
    /// the call throws.
    /// </summary>
    private static System.Action<int> itsCutSignal;

    /// <summary>
    /// Gives the arrow rotation for each direction index, so itsDirection both turns the arrow and
    /// picks the neighbour slot that Cut is passed to.
    /// </summary>
    private static readonly Vector3[] itsEulerTable =
        { new Vector3(0, 0, 0), new Vector3(0, 0, 270), new Vector3(0, 0, 180), new Vector3(0, 0, 90) };
    /// <summary>
    /// Index 0 is for a waiting arrow and index 1 for a cell being cut.
    /// </summary>
    private static readonly Color[] itsArrowColor = { Color.black, Color.red };

    private void Awake()
    {
        itsCollider = GetComponent<BoxCollider2D>();
        itsRenderer = GetComponent<SpriteRenderer>();
        itsRenderer.sprite = GameSpriteProvider.GetCell();
        itsArrowTransform = transform.Find("GameCellArrow");
        itsArrowRenderer = itsArrowTransform.GetComponent<SpriteRenderer>();
        itsArrowRenderer.sprite = GameSpriteProvider.GetArrow();
        GetComponent<MouseClickReceiver>().SetDelegate(MouseClicked, null, null, null);
    }

    private void Start()
    {
        ResetCell();
    }

    public void PlaceCell()
    {
        // Only empty cells are filled, so calling this on an occupied cell keeps its direction.
        if (itsPhase == enumCellPhase.STANDBY)
        {
            itsDirection = Random.Range(0, 4);
            itsArrowTransform.localEulerAngles = itsEulerTable[itsDirection];
            itsArrowRenderer.color = itsArrowColor[0];
            itsRenderer.enabled = true;
            itsArrowRenderer.enabled = true;

            itsPhase = enumCellPhase.PLACE;
        }
    }

    public void Activate()
    {
        // Only a placed cell can be activated and the other phases ignore the call. This lets a
        // finished cut activate all its other neighbours without checking them.
        if (itsPhase == enumCellPhase.PLACE)
        {
            itsCollider.enabled = true;

            itsPhase = enumCellPhase.ACTIVE;
        }
    }

    public bool Cut()
    {
        // Returns false for STANDBY, CUT and FADE cells, which is how a chain stops at an empty
        // cell, an already cut cell or a fading one. A PLACE cell can be cut even though it was
        // never clickable.
        bool theResult = (itsPhase == enumCellPhase.PLACE) || (itsPhase == enumCellPhase.ACTIVE);

        if (theResult == true)
        {
            itsArrowRenderer.color = itsArrowColor[1];
            itsCollider.enabled = false;

            itsPhase = enumCellPhase.CUT;

            StartCoroutine(CellCutSequence());
        }

        return theResult;
    }

    private void MouseClicked(int theButton)
    {
        // Only an ACTIVE cell reacts to a click. Only this path sends signal 0, so the field
        // spends one cut per click, while cells reached by the chain go through Cut.
        if (itsPhase == enumCellPhase.ACTIVE)
        {
            itsArrowRenderer.color = itsArrowColor[1];
            itsCollider.enabled = false;

            itsPhase = enumCellPhase.CUT;

            itsCutSignal(0);

            StartCoroutine(CellCutSequence());
        }
    }

    private System.Collections.IEnumerator CellCutSequence()
    {
        bool theEndFlag = true;
        yield return new WaitForSeconds(itsCutDelay);

        AudioClipPlayer.PlayCut();

        itsRenderer.enabled = false;
        itsArrowRenderer.enabled = false;

        // The cell becomes STANDBY before signal 1, so the field's test already treats it as
        // empty.
        itsPhase = enumCellPhase.STANDBY;

        // The field runs its enclosure test inside this call, once per removed cell, before the
        // chain moves on.
        itsCutSignal(1);

        for (int i = 0; i < 4; i++)
        {
            if (i == itsDirection)
            {
                // Example: with direction 1 and a right neighbour in PLACE or ACTIVE, that
                // neighbour is cut and this cell sends no end signal. A missing or empty neighbour
                // ends the chain here.
                if ((itsNeighbors[i] != null) && (itsNeighbors[i].Cut() == true))
                {
                    theEndFlag = false;
                }
            }
            else
            {
                if (itsNeighbors[i] != null)
                {
                    itsNeighbors[i].Activate();
                }
            }
        }

        // Each cell cuts at most one next cell, so only the last cell of a chain sends signal 2.
        if (theEndFlag == true)
        {
            itsCutSignal(2);
        }
    }

    public void TestStart()
    {
        // Occupied means PLACE, ACTIVE or CUT. STANDBY and FADE cells start unflagged and so block
        // the flood fill.
        itsTestFlag = (itsPhase == enumCellPhase.PLACE) || (itsPhase == enumCellPhase.ACTIVE) || (itsPhase == enumCellPhase.CUT);
    }

    public void TestMark()
    {
        // The flag is cleared before recursing, and recursion passes only through flagged cells.
        // Each cell is therefore visited at most once, and the depth stays within the 400 cells.
        if (itsTestFlag == true)
        {
            itsTestFlag = false;

            for (int i = 0; i < 4; i++)
            {
                if (itsNeighbors[i] != null)
                {
                    itsNeighbors[i].TestMark();
                }
            }
        }
    }

    //  0:stop, 1:next, 2:fade
    public int TestEnd()
    {
        int theResult = 0;

        // Empty and fading cells return 0 and are left untouched.
        if ((itsPhase == enumCellPhase.PLACE) || (itsPhase == enumCellPhase.ACTIVE) || (itsPhase == enumCellPhase.CUT))
        {
            // A flag still set here means the cell is enclosed, so it fades instead of staying.
            if (itsTestFlag == true)
            {
                itsTestFlag = false;
                theResult = 2;

                itsCollider.enabled = false;

                itsPhase = enumCellPhase.FADE;

                StartCoroutine(FadeOutSequence());
            }
            else
            {
                theResult = 1;
            }
        }

        return theResult;
    }

    private System.Collections.IEnumerator FadeOutSequence()
    {
        float theFadeAlpha = 1.0f;
        Color theFadeColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        yield return null;

        while (0.0f < theFadeAlpha)
        {
            // Alpha drops by the frame time, so the fade lasts about one second; when it reaches
            // zero both renderers are hidden instead.
            theFadeAlpha = theFadeAlpha - Time.deltaTime;

            if (0.0f < theFadeAlpha)
            {
                theFadeColor.a = theFadeAlpha;
                itsRenderer.color = theFadeColor;
            }
            else
            {
                itsRenderer.enabled = false;
                itsArrowRenderer.enabled = false;
            }

            yield return null;
        }

        // The colour is restored to opaque while the cell is hidden, ready for reuse. The phase
        // returns to STANDBY only a frame later, so PlaceCell skips the cell until then.
        theFadeColor.a = 1.0f;
        itsRenderer.color = theFadeColor;
        yield return null;

        itsPhase = enumCellPhase.STANDBY;
    }

    public void ResetCell()
    {
        itsRenderer.enabled = false;
        itsArrowRenderer.enabled = false;
        itsCollider.enabled = false;

        itsPhase = enumCellPhase.STANDBY;
    }

    public void SetNeighbor(int theDirection, GameCellController theNeighbor)
    {
        itsNeighbors[theDirection] = theNeighbor;
    }

    public static void SetupCells(System.Action<int> theCutSignal)
    {
        itsCutSignal = theCutSignal;
    }
}
