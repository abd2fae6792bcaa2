/// <summary>
/// Kinds of popup Notification.OpenPopUp shows; GameManager.DoPause passes Pause.
/// </summary>
public enum NotificationType
{
    Success,
    Error,
    Rate,
    RevivalOffer,
    RevivalCancel,
    Pause,
    Exit,
    Currency,
    DailyChallenge,
    News,
    Gift,
    StoreSpecialCharacter,
    FortuneWheelCurrency,
    FortuneWheelCharacter,
    CrossPromotion
}
