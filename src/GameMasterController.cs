/*
 * Drives the flow of the whole app: an opening after the start fade, an automatic first game,
 * waiting for Start between games, and quitting. It reacts to the field's three end delegates by
 * switching the Quit, Record and Start buttons. A quit pressed while a game is ending is recorded,
 * and the quit sequence then runs only after GameEnded.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMasterController : MonoBehaviour
{
    private enum enumGamePhase
    {
        INIT,
        OPENING,
        READY,
        RUN,
        ENDING,
        QUIT
    }

    [SerializeField] private UiButtonSwitcher itsQuitButton = null;
    [SerializeField] private UiButtonSwitcher itsHelpButton = null;
    [SerializeField] private UiButtonSwitcher itsRecordButton = null;
    [SerializeField] private UiButtonSwitcher itsStartButton = null;
    [SerializeField] private UiButtonSwitcher itsAudioButton = null;
    [SerializeField] private UiButtonSwitcher itsWinSizeButton = null;
    [SerializeField] private CameraBackgroundFader itsMarginCameraFader = null;
    private GameFieldController itsGameField;
    /// <summary>
    /// Set when Quit arrives while the field is already ending. GameEnded then quits instead of
    /// returning to READY, and GameQuitSequence skips disabling controls that are already off.
    /// </summary>
    private bool itsQuitRequest;
    private enumGamePhase itsGamePhase;

    private void Awake()
    {
        itsGameField = GetComponent<GameFieldController>();
        itsGameField.SetDelegate(GameEnd, GameEnding, GameEnded);

        //  Init / Opening
        itsGamePhase = enumGamePhase.OPENING;

        // OpenFade and a callback that starts OpeningSequence are handed to GlobalFader, so the
        // opening is started from there.
        GlobalFader.SetStartAction(0.5f, OpenFade, () => StartCoroutine(OpeningSequence()));
    }

    private void OpenFade()
    {
        itsMarginCameraFader.FadeColor(new Color32(153, 153, 153, 255), 0.5f);
    }

    private System.Collections.IEnumerator OpeningSequence()
    {
        yield return new WaitForSeconds(0.1f);

        GlobalFader.SetDefaultColor(new Color32(221, 221, 221, 255));

        itsQuitButton.SetInteractable(true);
        itsHelpButton.SetInteractable(true);
        itsAudioButton.SetInteractable(true);
        itsWinSizeButton.SetInteractable(true);
        GetComponent<MouseClickDispatcher>().SetActive(true);

        yield return new WaitForSeconds(0.2f);

        // The opening goes straight to RUN and starts the first game without CommandStart. Record
        // and Start stay off until that game ends.
        itsGamePhase = enumGamePhase.RUN;

        StartCoroutine(GameStartSequence());
    }

    public void CommandStart()
    {
        if (itsGamePhase == enumGamePhase.READY)
        {
            itsGamePhase = enumGamePhase.RUN;

            StartCoroutine(GameStartSequence());
        }
    }

    private System.Collections.IEnumerator GameStartSequence()
    {
        yield return null;

        itsQuitButton.SetInteractable(false);
        itsRecordButton.SetInteractable(false);
        itsStartButton.SetInteractable(false);

        yield return new WaitForSeconds(0.1f);

        itsGameField.CleanField();

        yield return new WaitForSeconds(0.4f);

        itsGameField.GameStart();

        yield return null;

        // The Quit button is given sprite index 24 during play; GameEnding sets it back to 0.
        UiSpriteUtil.SetupButtonS(itsQuitButton.transform, GameSpriteProvider.GetButtons(), 24);
        itsQuitButton.SetInteractable(true);
    }

    public void CommandQuit()
    {
        if (itsGamePhase == enumGamePhase.READY)
        {
            itsGamePhase = enumGamePhase.ENDING;

            StartCoroutine(GameQuitSequence());
        }
        else if ((itsGamePhase == enumGamePhase.RUN) && (itsGameField.GameAbort() == true))
        {
            GetComponent<MouseClickDispatcher>().SetActive(false);
            itsQuitButton.SetInteractable(false);
            itsHelpButton.SetInteractable(false);
            itsRecordButton.SetInteractable(false);
            itsStartButton.SetInteractable(false);
            itsAudioButton.SetInteractable(false);
            itsWinSizeButton.SetInteractable(false);
            itsQuitRequest = true;
        }
    }

    private System.Collections.IEnumerator GameQuitSequence()
    {
        if (itsQuitRequest == false)
        {
            yield return null;

            GetComponent<MouseClickDispatcher>().SetActive(false);
            itsQuitButton.SetInteractable(false);
            itsHelpButton.SetInteractable(false);
            itsRecordButton.SetInteractable(false);
            itsStartButton.SetInteractable(false);
            itsAudioButton.SetInteractable(false);
            itsWinSizeButton.SetInteractable(false);
        }

        yield return new WaitForSeconds(0.1f);

        itsGameField.CleanField();

        yield return new WaitForSeconds(0.1f);

        GlobalFader.FadeOut(0.5f, Color.black, () => GameQuit());
        itsMarginCameraFader.FadeColor(Color.black, 0.5f);
    }

    private void GameQuit()
    {
        itsGamePhase = enumGamePhase.QUIT;

        // In the editor, Application.Quit has no effect, so only a message is printed there.
        if (Application.isEditor == true)
        {
            print("QUIT");
        }
        else
        {
            Application.Quit();
        }
    }

    private void GameEnd()
    {
        // Quit stays off from the final score until GameEnding turns it back on half a second
        // later.
        itsQuitButton.SetInteractable(false);
    }

    private void GameEnding()
    {
        UiSpriteUtil.SetupButtonS(itsQuitButton.transform, GameSpriteProvider.GetButtons(), 0);
        itsQuitButton.SetInteractable(true);
    }

    private void GameEnded()
    {
        if (itsQuitRequest == true)
        {
            itsGamePhase = enumGamePhase.ENDING;

            StartCoroutine(GameQuitSequence());
        }
        else
        {
            //  GameStart
            itsGamePhase = enumGamePhase.READY;
            itsRecordButton.SetInteractable(true);
            itsStartButton.SetInteractable(true);
        }
    }
}
