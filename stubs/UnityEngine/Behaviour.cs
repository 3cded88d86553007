// Stand-in for the Unity engine.
namespace UnityEngine;
public class Behaviour : Component
{
    [field: SerializeField] public bool enabled { get; set; } = true;
}
