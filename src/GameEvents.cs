using System;

/// <summary>
/// Game-wide hooks: subscribe with +=, raise by calling. Each starts empty so raising one with no
/// subscriber is harmless.
/// </summary>
public static class GameEvents
{
    public static Action OnSceneLoadStarted = delegate { };
    public static Action OnSceneLoadFinished = delegate { };
    public static Action OnLanguageChanged = delegate { };
    public static Action OnNotificationPopupOpen = delegate { };
    public static Action OnNotificationPopupClose = delegate { };
    public static Action OnRevivalAccepted = delegate { };
    public static Action OnRevivalDeclined = delegate { };
    public static Action OnApplicationExit = delegate { };
    public static Action OnPauseBackButtonPressed = delegate { };
}
