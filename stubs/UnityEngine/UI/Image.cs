// Stand-in for the Unity engine.
namespace UnityEngine.UI;
public class Image : Behaviour
{
    [field: SerializeField] public Sprite sprite { get; set; }

    [field: SerializeField] public Color color { get; set; }
}
