/*
 * Plays the game's fixed sound effects through static calls, so any script can trigger a sound
 * without a reference to this object. Awake stores this component and its AudioSource in static
 * fields, and each Play method fires its own clip once at its own configured volume.
 */
using UnityEngine;

public class AudioClipPlayer : MonoBehaviour
{
    [SerializeField] private AudioClip itsStartClip = null;
    [SerializeField] private float itsStartVolume;
    [SerializeField] private AudioClip itsCutClip = null;
    [SerializeField] private float itsCutVolume;
    [SerializeField] private AudioClip itsFadeClip = null;
    [SerializeField] private float itsFadeVolume;
    [SerializeField] private AudioClip itsAlartClip = null;
    [SerializeField] private float itsAlartVolume;
    [SerializeField] private AudioClip itsEndClip = null;
    [SerializeField] private float itsEndVolume;
    private static AudioClipPlayer itsPlayerInstance;
    private static AudioSource itsAudio;

    private void Awake()
    {
        // The statics point at whichever instance woke last. Every Play method depends on Awake
        // having run first and on an AudioSource sitting on this same GameObject.
        itsPlayerInstance = this;
        itsAudio = GetComponent<AudioSource>();
    }

    public static void PlayStart()
    {
        itsAudio.PlayOneShot(itsPlayerInstance.itsStartClip, itsPlayerInstance.itsStartVolume);
    }

    public static void PlayCut()
    {
        itsAudio.PlayOneShot(itsPlayerInstance.itsCutClip, itsPlayerInstance.itsCutVolume);
    }

    public static void PlayFade(float theVolumeRate)
    {
        // The rate scales the configured volume. With a fade volume of 0.8 and a rate of 0.1, the
        // clip plays at 0.08.
        itsAudio.PlayOneShot(itsPlayerInstance.itsFadeClip, itsPlayerInstance.itsFadeVolume * theVolumeRate);
    }

    public static void PlayAlart()
    {
        itsAudio.PlayOneShot(itsPlayerInstance.itsAlartClip, itsPlayerInstance.itsAlartVolume);
    }

    public static void PlayEnd()
    {
        itsAudio.PlayOneShot(itsPlayerInstance.itsEndClip, itsPlayerInstance.itsEndVolume);
    }
}
