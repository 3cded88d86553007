// Stand-in for the Unity engine.
namespace UnityEngine;
public class AudioSource : Behaviour
{
    /// <summary>
    /// Prints the clip's name and volume to the console; Unity plays the sound instead.
    /// </summary>
    public void PlayOneShot(AudioClip theClip, float theVolume)
    {
        System.Console.WriteLine("sound: " + theClip.name + " " + theVolume.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
    }
}
