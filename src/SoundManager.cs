/*
 * The first SoundManager to wake becomes Instance; its static methods flip the FX and music flags
 * in PlayerPrefs and play the button clip through fxSource only while FX is on, so they need a
 * woken instance.
 */
using UnityEngine;

/// <summary>
/// Effects and music switches, saved in PlayerPrefs and on by default.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;

    private const string FX_KEY = "FX_KEY";
    private const string MUSIC_KEY = "MUSIC_KEY";

    public AudioSource musicSource;
    public AudioSource fxSource;
    public AudioClip buttonClip;

    private void Awake()
    {
        if (Instance == null)
            Instance = this;
        // musicSource must be assigned before Awake; a missing key reads as 1, so music starts
        // unmuted.
        musicSource.mute = PlayerPrefs.GetInt(MUSIC_KEY, 1) == 0;
    }

    public static void ToggleFX()
    {
        PlayerPrefs.SetInt(FX_KEY, PlayerPrefs.GetInt(FX_KEY, 1) == 1 ? 0 : 1);
    }

    public static void ToggleMusic()
    {
        PlayerPrefs.SetInt(MUSIC_KEY, PlayerPrefs.GetInt(MUSIC_KEY, 1) == 1 ? 0 : 1);
        Instance.musicSource.mute = PlayerPrefs.GetInt(MUSIC_KEY) == 0;
    }

    public static void PlayButtonSound()
    {
        if (PlayerPrefs.GetInt(FX_KEY, 1) == 1)
            Instance.fxSource.PlayOneShot(Instance.buttonClip);
    }
}
