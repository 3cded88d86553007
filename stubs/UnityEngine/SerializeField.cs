// Stand-in for the Unity engine.
namespace UnityEngine;
[System.AttributeUsage(System.AttributeTargets.Field)]
public class SerializeField : System.Attribute
{
}
