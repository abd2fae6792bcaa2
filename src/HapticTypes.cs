/// <summary>
/// Haptic kinds passed to VibrationManager.TriggerVibration, which vibrates the same for any.
/// </summary>
public enum HapticTypes
{
    Success
}
