// Stand-in for the Unity engine.
namespace UnityEngine;
public class SpriteRenderer : Behaviour
{
    [field: SerializeField] public Sprite sprite { get; set; }

    [field: SerializeField] public Vector2 size { get; set; }

    [field: SerializeField] public Color color { get; set; } = new Color(1.0f, 1.0f, 1.0f, 1.0f);
}
