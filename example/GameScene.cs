/*
 * Build creates every object of the scene, wires the scripts' serialized fields through
 * SceneHost.SetField, and fills the static fields below so the other methods can read the scene
 * back. Press, GetCell, GetCellMark and GetScreen rely on Build having run first. GetScreen turns
 * the 20 by 20 board, the number texts and the button states into plain text for the console loop.
 * Sprites and clips are bare objects that carry only a name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene as its scene file would hold it, built in code with blank placeholder art, which is
/// not here. The start and the tests load it with SceneHost.LoadScene(GameScene.Build).
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Order matters: index i names button i in itsButtons, its four sprites start at i * 4, and
    /// the master controller field is its&lt;Name&gt;Button.
    /// </summary>
    public static readonly string[] itsButtonNames = { "Quit", "Help", "Record", "Start", "Audio", "WinSize" };
    public static Button[] itsButtons = new Button[6];
    public static Transform itsGameCells;
    public static GameObject itsFieldGuard;
    public static Text itsRemainText;
    public static Text itsScoreText;
    public static Text itsResultText;
    public static Text itsRecordText;

    public static void Build()
    {
        // Paired with theVolumes by index; each name sets the player's its<Name>Clip and
        // its<Name>Volume fields, so Cut gets volume 0.4.
        string[] theClips = { "Start", "Cut", "Fade", "Alart", "End" };
        float[] theVolumes = { 0.6f, 0.4f, 1.0f, 0.6f, 0.8f };
        // Six buttons at four faces each use 0 to 23, and 24 to 27 hold one more set of four.
        Sprite[] theButtonSprites = new Sprite[28];
        UiButtonSwitcher[] theSwitchers = new UiButtonSwitcher[6];
        int i;

        // Made first: the stub's Camera.main is the first object with a Camera, so the margin
        // camera has to come after this one.
        new GameObject("Main Camera").AddComponent<Camera>();
        // The fader's Awake looks up its Camera, which is added on the next line; per
        // GameObject.AddComponent, Awake waits for the load, so the Camera is there by then.
        CameraBackgroundFader theMarginFader = Make("MarginCamera", null).AddComponent<CameraBackgroundFader>();
        theMarginFader.gameObject.AddComponent<Camera>();

        GameObject theAudio = Make("Audio", null);
        theAudio.AddComponent<AudioSource>();
        AudioClipPlayer thePlayer = theAudio.AddComponent<AudioClipPlayer>();

        for (i = 0; i < 5; i++)
        {
            Set(thePlayer, "its" + theClips[i] + "Clip", new AudioClip { name = theClips[i] });
            Set(thePlayer, "its" + theClips[i] + "Volume", theVolumes[i]);
        }

        for (i = 0; i < 28; i++)
        {
            // Names run Button00 to Button27, since D2 pads to two digits.
            theButtonSprites[i] = Blank("Button" + i.ToString("D2"));
        }

        GameSpriteProvider theProvider = Make("SpriteProvider", null).AddComponent<GameSpriteProvider>();
        Set(theProvider, "itsFrameSprites", new Sprite[] { Blank("FrameEdge"), Blank("FrameCorner") });
        Set(theProvider, "itsTitleSprite", Blank("Title"));
        Set(theProvider, "itsCellSprite", Blank("Cell"));
        Set(theProvider, "itsArrowSprite", Blank("Arrow"));
        Set(theProvider, "itsButtonSprites", theButtonSprites);

        // Over the whole board, in front of the cells (lower z).
        itsFieldGuard = Make("FieldGuard", null);
        // With its 20 by 20 box centred at 9.5, the guard covers x and y from -0.5 to 19.5.
        itsFieldGuard.transform.localPosition = new Vector3(9.5f, 9.5f, -1.0f);
        itsFieldGuard.AddComponent<BoxCollider2D>().size = new Vector2(20.0f, 20.0f);
        // Starts inactive. It has no MouseClickReceiver, so while it is active it swallows clicks,
        // as MouseClickDispatcher describes.
        itsFieldGuard.SetActive(false);

        GameObject theFrame = Make("FieldFrame", null);
        theFrame.AddComponent<FieldFrameSetup>();

        // Eight edge and corner pieces, clockwise from the top, and the title, each a child of
        // FieldFrame with only a renderer.
        foreach (string theName in new[] { "FieldFrameU", "FieldFrameUR", "FieldFrameR", "FieldFrameDR", "FieldFrameD", "FieldFrameDL", "FieldFrameL", "FieldFrameUL", "GameTitle" })
        {
            Make(theName, theFrame.transform).AddComponent<SpriteRenderer>();
        }

        GameObject theCell = Make("GameCell", null);
        theCell.AddComponent<GameCellController>();
        theCell.AddComponent<SpriteRenderer>();
        theCell.AddComponent<BoxCollider2D>().size = new Vector2(1.0f, 1.0f);
        theCell.AddComponent<MouseClickReceiver>();
        Make("GameCellArrow", theCell.transform).AddComponent<SpriteRenderer>();
        // GameFieldController gets this cell below as itsCellPrefab; GetCell looks its copies up
        // by name under itsGameCells.
        SceneHost.KeepAsPrefab(theCell);

        Transform theCanvas = Make("Canvas", null).transform;

        for (i = 0; i < 6; i++)
        {
            GameObject theButton = Make(itsButtonNames[i], theCanvas);
            theButton.AddComponent<Image>();
            itsButtons[i] = theButton.AddComponent<Button>();
            // All start off, and Press refuses them until something turns them on through their
            // UiButtonSwitcher.
            itsButtons[i].interactable = false;
            theSwitchers[i] = theButton.AddComponent<UiButtonSwitcher>();
            // Button i takes sprites i*4 to i*4+3; for example, Start at index 3 takes Button12 to
            // Button15.
            UiSpriteUtil.SetupButtonS(theButton.transform, theButtonSprites, i * 4);
        }

        itsRemainText = Make("RemainDisplay", theCanvas).AddComponent<Text>();
        itsScoreText = Make("ScoreDisplay", theCanvas).AddComponent<Text>();
        itsResultText = Make("Result", theCanvas).AddComponent<Text>();
        // Hidden until a result is shown; GetScreen prints the line only while the text is
        // enabled.
        itsResultText.enabled = false;
        itsRecordText = Make("Record", theCanvas).AddComponent<Text>();
        // Hidden until Record is pressed; Start hides it again.
        itsRecordText.enabled = false;
        RecordDisplay theRecord = itsRecordText.gameObject.AddComponent<RecordDisplay>();

        GameObject theFader = Make("GlobalFader", theCanvas);
        theFader.AddComponent<Image>();
        theFader.AddComponent<GlobalFader>();

        GameObject theMaster = Make("GameMaster", null);
        GameMasterController theMasterController = theMaster.AddComponent<GameMasterController>();
        GameFieldController theField = theMaster.AddComponent<GameFieldController>();
        GameScoreManager theScore = theMaster.AddComponent<GameScoreManager>();
        theMaster.AddComponent<MouseClickDispatcher>();
        itsGameCells = Make("GameCells", theMaster.transform).transform;

        for (i = 0; i < 6; i++)
        {
            // The controller gets each button's UiButtonSwitcher, not its Button, under fields
            // such as itsStartButton.
            Set(theMasterController, "its" + itsButtonNames[i] + "Button", theSwitchers[i]);
        }

        Set(theMasterController, "itsMarginCameraFader", theMarginFader);
        Set(theField, "itsCellPrefab", theCell);
        Set(theField, "itsFieldGuard", itsFieldGuard);
        // The NumberDisplay is added to the Text's own object because its Awake fetches that Text.
        Set(theField, "itsRemainDisplay", itsRemainText.gameObject.AddComponent<NumberDisplay>());
        Set(theScore, "itsUserData", theMaster.AddComponent<UserDataManager>());
        Set(theScore, "itsScoreDisplay", itsScoreText.gameObject.AddComponent<NumberDisplay>());
        Set(theScore, "itsResultAction", itsResultText.gameObject.AddComponent<ResultAction>());
        Set(theScore, "itsRecordDisplay", theRecord);

        // Only Quit, Record and Start get listeners here.
        itsButtons[0].onClick.AddListener(theMasterController.CommandQuit);
        itsButtons[2].onClick.AddListener(() => theRecord.ShowRecord(true));
        itsButtons[3].onClick.AddListener(() =>
        {
            // Hides the record list first, so a game never starts with it showing.
            theRecord.ShowRecord(false);
            theMasterController.CommandStart();
        });
    }

    /// <summary>
    /// Clicks a UI button as the event system does: only when it is interactable.
    /// </summary>
    public static bool Press(string theName)
    {
        // An unknown name gives -1, so theResult is false and no listener runs.
        int theIndex = System.Array.IndexOf(itsButtonNames, theName);
        bool theResult = (0 <= theIndex) && (itsButtons[theIndex].interactable == true);

        if (theResult == true)
        {
            itsButtons[theIndex].onClick.Invoke();
        }

        return theResult;
    }

    public static Transform GetCell(int theColumn, int theRow)
    {
        // Cells are numbered by row, 20 to a row: column 3, row 2 is 2*20+3 = 43, found as
        // GameCell_043.
        return itsGameCells.Find("GameCell_" + (theRow * 20 + theColumn).ToString("D3"));
    }

    /// <summary>
    /// Blank where there is no cell, else its arrow (^ &gt; v &lt;), or * once cut.
    /// </summary>
    public static char GetCellMark(int theColumn, int theRow)
    {
        Transform theCell = GetCell(theColumn, theRow);
        Transform theArrow = theCell.Find("GameCellArrow");
        // The arrow's angle picks the mark: 0 gives ^, 90 gives <, 180 gives v, and 270 gives >
        // (270/90 = 3).
        char theMark = "^<v>"[(int)theArrow.localEulerAngles.z / 90];

        // Tested before the arrow's colour, so a hidden cell shows blank even if its arrow is red.
        if (theCell.GetComponent<SpriteRenderer>().enabled == false)
        {
            theMark = ' ';
        }
        else if (theArrow.GetComponent<SpriteRenderer>().color.r == 1.0f)
        {
            // An arrow whose red channel is exactly 1, such as Color.red, counts as cut.
            theMark = '*';
        }

        return theMark;
    }

    /// <summary>
    /// The board with row 19 on top, the displays shown, and the buttons.
    /// </summary>
    public static string GetScreen()
    {
        string theScreen = "";
        int i, j;

        // Rows print top-down from 19 to 0, each as 20 marks ending in "|".
        for (j = 19; 0 <= j; j--)
        {
            for (i = 0; i < 20; i++)
            {
                theScreen = theScreen + GetCellMark(i, j);
            }

            theScreen = theScreen + "|\n";
        }

        // GetShown gives an empty string for a hidden text, so a number caught mid-blink prints
        // blank.
        theScreen = theScreen + "cuts: " + GetShown(itsRemainText) + "  score: " + GetShown(itsScoreText) + "\n";
        theScreen = theScreen + ((itsResultText.enabled == true) ? "result: " + itsResultText.text + "\n" : "");
        theScreen = theScreen + ((itsRecordText.enabled == true) ? "records:\n" + itsRecordText.text + "\n" : "");

        for (i = 0; i < 6; i++)
        {
            theScreen = theScreen + itsButtonNames[i] + ((itsButtons[i].interactable == true) ? ":on " : ":off ");
        }

        // The sprite's name shows which face Quit wears, for example Button00 for the normal face.
        return theScreen + "(Quit face " + itsButtons[0].GetComponent<Image>().sprite.name + ")";
    }

    private static string GetShown(Text theText)
    {
        return (theText.enabled == true) ? theText.text : "";
    }

    private static GameObject Make(string theName, Transform theParent)
    {
        GameObject theObject = new GameObject(theName);

        // A null parent leaves the object at the root of the scene.
        if (theParent != null)
        {
            theObject.transform.SetParent(theParent);
        }

        return theObject;
    }

    private static Sprite Blank(string theName)
    {
        return new Sprite { name = theName };
    }

    private static void Set(object theTarget, string theName, object theValue)
    {
        SceneHost.SetField(theTarget, theName, theValue);
    }
}
