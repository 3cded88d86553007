/*
 * Dresses the field border once at start and then removes itself. The four edge pieces get one
 * sprite stretched into a long strip, the four corners get another sprite at a square size, and
 * the title child gets its sprite.
 */
using UnityEngine;

public class FieldFrameSetup : MonoBehaviour
{
    private void Start()
    {
        Transform theTransform = transform;
        Sprite[] theSprites = GameSpriteProvider.GetFrame();
        // Index 0 is the edge size: 20 units long and 1600/600 (about 2.67) thick. Index 1 is the
        // square corner size. SpriteRenderer.size only changes the drawn size when the renderer's
        // draw mode is sliced or tiled.
        Vector2[] theSize = new Vector2[] { new Vector2(20.0f, 1600f / 600f), new Vector2(1600f / 600f, 1600f / 600f) };

        // Each named child must exist under this transform. Transform.Find returns null for a
        // missing name, and the GetComponent call would then throw.
        SetSprite(theTransform.Find("FieldFrameU").GetComponent<SpriteRenderer>(), theSprites[0], theSize[0]);
        SetSprite(theTransform.Find("FieldFrameUR").GetComponent<SpriteRenderer>(), theSprites[1], theSize[1]);

        SetSprite(theTransform.Find("FieldFrameR").GetComponent<SpriteRenderer>(), theSprites[0], theSize[0]);
        SetSprite(theTransform.Find("FieldFrameDR").GetComponent<SpriteRenderer>(), theSprites[1], theSize[1]);

        SetSprite(theTransform.Find("FieldFrameD").GetComponent<SpriteRenderer>(), theSprites[0], theSize[0]);
        SetSprite(theTransform.Find("FieldFrameDL").GetComponent<SpriteRenderer>(), theSprites[1], theSize[1]);

        SetSprite(theTransform.Find("FieldFrameL").GetComponent<SpriteRenderer>(), theSprites[0], theSize[0]);
        SetSprite(theTransform.Find("FieldFrameUL").GetComponent<SpriteRenderer>(), theSprites[1], theSize[1]);

        theTransform.Find("GameTitle").GetComponent<SpriteRenderer>().sprite = GameSpriteProvider.GetTitle();

        // Destroys only this component, not the GameObject, because the setup is needed just once.
        Destroy(this);
    }

    private void SetSprite(SpriteRenderer theRenderer, Sprite theSprite, Vector2 theSize)
    {
        theRenderer.sprite = theSprite;
        theRenderer.size = theSize;
    }
}
