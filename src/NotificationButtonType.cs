/// <summary>
/// Button roles; GameBuilder names each button after its value plus "Button".
/// </summary>
public enum NotificationButtonType
{
    Positive,
    Negetive,
    Home,
    Sound,
    Music,
    Vibration
}
