/*
 * Drives the game scene from load to quit: Load fixes the random seed, sends PERSISTENT_DATA_PATH
 * to a temp folder and captures console output, then the tests click cells, run simulated frames
 * and check board marks, counters, button states, printed sound lines and the saved record file.
 * The board is read as 20 by 20, with cell k of a row-major scan at column k % 20 and row k / 20,
 * and a cell is clicked at the screen point equal to its column and row.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs through the scene that the start loads; the engine's state is static, so they share
/// one class and run one at a time.
/// </summary>
public class GameJobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own captured text and temp
    /// folder; CountSounds searches this text.
    /// </summary>
    private StringWriter itsOutput = new StringWriter();
    private string itsFolder = Directory.CreateTempSubdirectory().FullName;

    /// <summary>
    /// Output, folder and seed are set before LoadScene because it runs Awake and Start, so
    /// whatever those print or read uses them; the 2 seconds are 100 frames of 0.02 s, run before
    /// the test acts.
    /// </summary>
    private void Load(int theSeed)
    {
        System.Console.SetOut(itsOutput);
        System.Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", itsFolder);
        UnityEngine.Random.InitState(theSeed);
        SceneHost.LoadScene(GameScene.Build);
        SceneHost.RunFrames(2.0f);
    }

    private static void Cut(int theColumn, int theRow)
    {
        SceneHost.Click(theColumn, theRow);

        // Click runs two frames; the loop then adds 5 frames at a time until the field guard
        // object is inactive or the result text is enabled.
        while ((GameScene.itsFieldGuard.activeSelf == true) && (GameScene.itsResultText.enabled == false))
        {
            SceneHost.RunFrames(0.1f);
        }
    }

    /// <summary>
    /// Cuts the first clickable cells, row by row; on board 1 this encloses none.
    /// </summary>
    private static void CutDownTo(string theCuts)
    {
        // The count is checked before each cell and only cells with an enabled collider are cut;
        // from 20 down to "4" that is the first 16 clickable cells met. Each call starts the scan
        // again at cell 0.
        for (int k = 0; GameScene.itsRemainText.text != theCuts; k++)
        {
            if (IsClickable(k % 20, k / 20) == true)
            {
                Cut(k % 20, k / 20);
            }
        }
    }

    private static bool IsClickable(int theColumn, int theRow)
    {
        // Clickable means the cell's BoxCollider2D is enabled, since the stub's OverlapPoint finds
        // only enabled colliders.
        return GameScene.GetCell(theColumn, theRow).GetComponent<BoxCollider2D>().enabled;
    }

    private static int CountCells()
    {
        int theCount = 0;

        for (int k = 0; k < 400; k++)
        {
            // A blank mark is an empty cell; any other mark counts.
            theCount = theCount + ((GameScene.GetCellMark(k % 20, k / 20) != ' ') ? 1 : 0);
        }

        return theCount;
    }

    private int CountSounds(string theClip)
    {
        // Splitting gives one piece more than the matches: two "sound: Cut " lines give three
        // pieces, so 2. The trailing space keeps a clip name from matching a longer one that
        // starts with it.
        return itsOutput.ToString().Split("sound: " + theClip + " ").Length - 1;
    }

    private static string GetQuitFace()
    {
        return GameScene.itsButtons[0].GetComponent<UnityEngine.UI.Image>().sprite.name;
    }

    [Fact]
    public void OpeningShowsTheFirstRound()
    {
        Load(1);

        Assert.Equal(400, CountCells());
        // With seed 1 these four border cells are clickable and the inner cell (1, 1) is not.
        Assert.True(IsClickable(0, 0) && IsClickable(19, 7) && IsClickable(12, 19) && IsClickable(0, 13));
        Assert.False(IsClickable(1, 1));
        Assert.Equal("20", GameScene.itsRemainText.text);
        Assert.Equal("0", GameScene.itsScoreText.text);
        Assert.True(GameScene.itsButtons[0].interactable);
        Assert.Equal("Button24", GetQuitFace());
        Assert.False(GameScene.itsButtons[2].interactable || GameScene.itsButtons[3].interactable);
    }

    [Fact]
    public void CutRunsAlongTheArrows()
    {
        List<(int, int)> theChain = new List<(int, int)>();
        int theColumn = 1;
        int theRow = 0;

        Load(1);

        // Walks the arrows from (1, 0) without clicking: '>' and '<' move the column by one, '^'
        // adds one to the row and 'v' takes one off; the walk stops on leaving the board or
        // reaching a cell already in the chain.
        while ((0 <= theColumn) && (theColumn < 20) && (0 <= theRow) && (theRow < 20) && (theChain.Contains((theColumn, theRow)) == false))
        {
            char theArrow = GameScene.GetCellMark(theColumn, theRow);

            theChain.Add((theColumn, theRow));
            theColumn = theColumn + ((theArrow == '>') ? 1 : 0) - ((theArrow == '<') ? 1 : 0);
            theRow = theRow + ((theArrow == '^') ? 1 : 0) - ((theArrow == 'v') ? 1 : 0);
        }

        // Click takes only two frames, so the click at (19, 19) comes before any waiting frames;
        // the count staying at 19 shows only one cut was made.
        SceneHost.Click(1, 0);
        SceneHost.Click(19, 19);
        Assert.Equal("19", GameScene.itsRemainText.text);
        Assert.NotEqual('*', GameScene.GetCellMark(19, 19));

        // Allows 0.125 s per chain cell plus 0.5 s: the chain of 4 gives 1.0 s, that is 50 frames.
        SceneHost.RunFrames(0.125f * theChain.Count + 0.5f);

        Assert.Equal(4, theChain.Count);
        Assert.False(GameScene.itsFieldGuard.activeSelf);
        Assert.Equal(400 - theChain.Count, CountCells());

        foreach ((int theCutColumn, int theCutRow) in theChain)
        {
            Assert.Equal(' ', GameScene.GetCellMark(theCutColumn, theCutRow));
            // After the cut, each chain cell's neighbour at row + 1 and at column + 1 is off the
            // board, in the chain, or clickable.
            Assert.True((theCutRow == 19) || (theChain.Contains((theCutColumn, theCutRow + 1)) == true) || (IsClickable(theCutColumn, theCutRow + 1) == true));
            Assert.True((theCutColumn == 19) || (theChain.Contains((theCutColumn + 1, theCutRow)) == true) || (IsClickable(theCutColumn + 1, theCutRow) == true));
        }
    }

    [Fact]
    public void EnclosedCellsFadeAndScore()
    {
        Load(18);
        Cut(2, 0);
        Cut(0, 4);

        int theCells = CountCells();
        int theCuts = CountSounds("Cut");

        Cut(0, 0);
        SceneHost.RunFrames(1.5f);

        // Cells lost minus new "Cut" lines counts cells gone without a cut sound, taking one such
        // line per cut cell; with seed 18 that is 2, with one "Fade" line.
        int theFaded = theCells - CountCells() - (CountSounds("Cut") - theCuts);

        Assert.Equal(2, theFaded);
        Assert.Equal("4", GameScene.itsScoreText.text);
        Assert.Equal("18", GameScene.itsRemainText.text);
        Assert.Equal(1, CountSounds("Fade"));
    }

    [Fact]
    public void LowCutsBlinkAndAlert()
    {
        Load(1);
        CutDownTo("4");
        Assert.Equal(0, CountSounds("Alart"));

        // The cut down to 3 gives the first "Alart" line and hides the count; 1.5 s later it shows
        // again, still at 3.
        CutDownTo("3");
        Assert.False(GameScene.itsRemainText.enabled);
        Assert.Equal(1, CountSounds("Alart"));

        SceneHost.RunFrames(1.5f);
        Assert.True(GameScene.itsRemainText.enabled);
        Assert.Equal("3", GameScene.itsRemainText.text);
    }

    [Fact]
    public void RoundEndsWhenTheCutsRunOut()
    {
        Load(1);
        CutDownTo("0");
        SceneHost.RunFrames(1.2f);

        // Three alerts on the way to 0, and the result text takes the score shown.
        Assert.Equal(3, CountSounds("Alart"));
        Assert.Equal(1, CountSounds("End"));
        Assert.True(GameScene.itsResultText.enabled);
        Assert.Equal(GameScene.itsScoreText.text, GameScene.itsResultText.text);
        Assert.Equal("Button00", GetQuitFace());
        // Button 3 stays disabled right after the end; 3 s later buttons 2 and 3 are both
        // interactable.
        Assert.False(GameScene.itsButtons[3].interactable);

        SceneHost.RunFrames(3.0f);
        Assert.True(GameScene.itsButtons[2].interactable && GameScene.itsButtons[3].interactable);
    }

    [Fact]
    public void RecordsAreEnteredSavedAndReadBack()
    {
        Load(18);
        Cut(2, 0);
        Cut(0, 4);
        Cut(0, 0);
        GameScene.Press("Quit");
        SceneHost.RunFrames(5.0f);

        Assert.True(GameScene.itsRecordText.enabled);
        Assert.StartsWith("1. 4\n2. 0", GameScene.itsRecordText.text);
        // 17 bytes, the length HighScoreTableTests checks for an eight-score table.
        Assert.Equal(17, File.ReadAllBytes(Path.Combine(itsFolder, "UserData.bin")).Length);

        // The same instance keeps its temp folder, so this load reads the file written above.
        Load(2);
        Assert.StartsWith("1. 4\n", GameScene.itsRecordText.text);

        // A 16-byte all-zero file replaces it; the table read back has 0 at the top, so the saved
        // 4 is gone.
        File.WriteAllBytes(Path.Combine(itsFolder, "UserData.bin"), new byte[16]);
        Load(2);
        Assert.StartsWith("1. 0\n", GameScene.itsRecordText.text);
    }

    [Fact]
    public void StartBeginsANewRound()
    {
        Load(1);
        Cut(0, 0);
        GameScene.Press("Quit");
        SceneHost.RunFrames(5.0f);
        Assert.True(GameScene.Press("Start"));
        SceneHost.RunFrames(0.2f);

        // 0.2 s after Start the board is empty and the records hidden; 1 s later all 400 cells of
        // the new round are there.
        Assert.Equal(0, CountCells());
        Assert.False(GameScene.itsRecordText.enabled);

        SceneHost.RunFrames(1.0f);
        Assert.Equal(400, CountCells());
        Assert.Equal("20", GameScene.itsRemainText.text);
        Assert.Equal("0", GameScene.itsScoreText.text);
    }

    [Fact]
    public void QuitAbortsTheRoundThenQuits()
    {
        Load(1);
        Cut(0, 0);
        GameScene.Press("Quit");
        // Quitting mid-round ends it with the count at 0 and a result of 0.
        SceneHost.RunFrames(1.2f);

        Assert.Equal("0", GameScene.itsRemainText.text);
        Assert.Equal("0", GameScene.itsResultText.text);
        Assert.True(GameScene.Press("Quit"));
        Assert.False(GameScene.itsButtons[0].interactable);

        // RunFrames stops once the game quits; here the quit comes between 3 and 5 s after the
        // second press.
        SceneHost.RunFrames(3.0f);
        Assert.False(SceneHost.hasQuit);
        SceneHost.RunFrames(2.0f);
        Assert.True(SceneHost.hasQuit);

        // Load clears the quit flag; with no cut made, the second Quit ends the game between 0.5
        // and 1 s later.
        Load(1);
        GameScene.Press("Quit");
        SceneHost.RunFrames(5.0f);
        Assert.True(GameScene.Press("Quit"));
        SceneHost.RunFrames(0.5f);
        Assert.False(SceneHost.hasQuit);
        SceneHost.RunFrames(0.5f);
        Assert.True(SceneHost.hasQuit);
    }
}
