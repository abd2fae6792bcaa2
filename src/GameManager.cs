/*
 * Pause state is kept in two places at once, GlobalData.isInPause and Time.timeScale, and they
 * change together; DoPause also opens the localized Pause popup, UnPause does not close it, and
 * ResetFlags clears every state flag except isRevivalUsed.
 */
using UnityEngine;

public static class GameManager
{
    /// <summary>
    /// Stops time and opens the Pause popup; its tweens run on unscaled time.
    /// </summary>
    public static void DoPause()
    {
        GlobalData.isInPause = true;
        Time.timeScale = 0;
        Notification.OpenPopUp(Localize.GetTextValue(Localize.GetMemberName(() => Messages.paused)), Localize.GetTextValue(Localize.GetMemberName(() => Messages.resume_game)), NotificationType.Pause);
    }

    public static void UnPause()
    {
        GlobalData.isInPause = false;
        Time.timeScale = 1;
    }

    public static void ResetFlags()
    {
        GlobalData.isInPause = false;
        GlobalData.isInGamePlay = false;
        GlobalData.isInGameOver = false;
    }

    public static void ResetRevivalFlag()
    {
        GlobalData.isRevivalUsed = false;
    }
}
