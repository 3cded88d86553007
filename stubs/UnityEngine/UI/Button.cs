// Stand-in for the Unity engine.
namespace UnityEngine.UI;
public class Button : Behaviour
{
    public class ButtonClickedEvent
    {
        private System.Action itsListeners;

        public void AddListener(System.Action theListener)
        {
            itsListeners += theListener;
        }

        public void Invoke()
        {
            itsListeners?.Invoke();
        }
    }

    [field: SerializeField] public bool interactable { get; set; } = true;

    [field: SerializeField] public SpriteState spriteState { get; set; }

    /// <summary>
    /// Unlike Unity's, a click never invokes onClick here.
    /// </summary>
    public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
}
