// Stand-in for the Unity engine.
namespace UnityEngine.UI;
public class Text : Behaviour
{
    [field: SerializeField] public string text { get; set; } = "";
}
