using UnityEngine;
using UnityEngine.UI;

public static class UiSpriteUtil
{
    /// <summary>
    /// theSprites[theIndex] is the button's normal face; the next three are its highlighted,
    /// pressed and disabled faces.
    /// </summary>
    public static void SetupButtonS(Transform theButton, Sprite[] theSprites, int theIndex)
    {
        SpriteState theState = new SpriteState();

        theState.highlightedSprite = theSprites[theIndex + 1];
        theState.pressedSprite = theSprites[theIndex + 2];
        theState.disabledSprite = theSprites[theIndex + 3];

        theButton.GetComponent<Image>().sprite = theSprites[theIndex];
        theButton.GetComponent<Button>().spriteState = theState;
    }
}
