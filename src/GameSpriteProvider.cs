using UnityEngine;

/// <summary>
/// Like AudioClipPlayer, a single scene instance serves static calls; the sprites come from the
/// scene.
/// </summary>
public class GameSpriteProvider : MonoBehaviour
{
    /// <summary>
    /// The field frame's edge and corner pieces.
    /// </summary>
    [SerializeField] private Sprite[] itsFrameSprites = null;
    [SerializeField] private Sprite itsTitleSprite = null;
    [SerializeField] private Sprite itsCellSprite = null;
    [SerializeField] private Sprite itsArrowSprite = null;
    /// <summary>
    /// Sets of four (normal, highlighted, pressed, disabled): Quit, Help, Record, Start, Audio and
    /// WinSize at 0, 4 ... 20, and the Quit button's abort face at 24.
    /// </summary>
    [SerializeField] private Sprite[] itsButtonSprites = null;
    private static GameSpriteProvider itsProviderInstance;

    private void Awake()
    {
        itsProviderInstance = this;
    }

    public static Sprite[] GetFrame()
    {
        return itsProviderInstance.itsFrameSprites;
    }

    public static Sprite GetTitle()
    {
        return itsProviderInstance.itsTitleSprite;
    }

    public static Sprite GetCell()
    {
        return itsProviderInstance.itsCellSprite;
    }

    public static Sprite GetArrow()
    {
        return itsProviderInstance.itsArrowSprite;
    }

    public static Sprite[] GetButtons()
    {
        return itsProviderInstance.itsButtonSprites;
    }
}
