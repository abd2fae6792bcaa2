/// <summary>
/// Game-wide flags shared by the managers; static, so they last for the whole session.
/// </summary>
public static class GlobalData
{
    public static bool isInPause;
    public static bool isInGamePlay;
    public static bool isInGameOver;

    /// <summary>
    /// The daily gift's current day, 1 to 7.
    /// </summary>
    public static int currentGiftDay = 1;
    public static bool isRevivalUsed;
}
