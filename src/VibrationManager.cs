using UnityEngine;

/// <summary>
/// The vibration switch, saved in PlayerPrefs and on by default.
/// </summary>
public static class VibrationManager
{
    private const string VIBRATION_KEY = "VIBRATION_KEY";

    public static void ToggleVibration()
    {
        PlayerPrefs.SetInt(VIBRATION_KEY, PlayerPrefs.GetInt(VIBRATION_KEY, 1) == 1 ? 0 : 1);
    }

    public static void TriggerVibration(HapticTypes type)
    {
        if (PlayerPrefs.GetInt(VIBRATION_KEY, 1) == 1)
            Handheld.Vibrate();
    }
}
