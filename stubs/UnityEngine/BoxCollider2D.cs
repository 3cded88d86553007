// Stand-in for the Unity engine.
namespace UnityEngine;
public class BoxCollider2D : Collider2D
{
    [field: SerializeField] public Vector2 size { get; set; }
}
