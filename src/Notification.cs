/*
 * Runs one shared overlay canvas that shows either one of several popups or a loading progress
 * bar, driven through static methods that read the Instance set in Awake. OpenPopUp hides every
 * popup, stores the requested type in currentNotificationType and shows the matching popup with a
 * scale animation. Buttons call Submit, Cancel or Home, which route to ClosePopup. When
 * ClosePopup's fade ends it branches on the stored type: pause popups reload the scene or run a
 * 3-2-1 countdown before unpausing, currency-style popups hand off to the gain animation, and the
 * rest hide the canvas at once. Static flags block double submits and closing during the
 * countdown, and every tween runs on unscaled time so it still plays while the game is paused.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Notification : MonoBehaviour {
	/// <summary>
	/// Set only by the first Awake, and every static method dereferences it, so none of them may
	/// run before that Awake.
	/// </summary>
	public static Notification Instance = null;
	public static bool isNotificationOpened = false;
	public static bool isProgressbarOpened = false;
	/// <summary>
	/// Holds the type of the popup last opened; ClosePopup, Submit, Cancel and ShowPopup all branch
	/// on it.
	/// </summary>
	private static NotificationType currentNotificationType;
	public GameObject canvas;

	[Header ("Popup")]
	public Image notificationPanel;
	public RectTransform parentPopUp;
	public Text pauseCountDownText;
	[Header ("PopupSets")]
	public SuccessPopup successPopup;
	public ErrorPopup errorPopup;
	public CurrencyPopup rubyGiftPopup;
	public RevivalPopup revivalPopup;
	public ExitPopup exitPopup;
	public PausePopup pausePopup;
	public RatePopup ratePopup;
	public NewsPopup newsPopup;
	public GiftPopup giftPopup;
	public StoreSpecialCharacterPopUp storeSpecialCharacterPopUp;
	public FortuneWheelResultPopup fortuneWheelResultPopup;
	public CurrencyGainAnim currencyGainAnim;
	public CrossPromotionNotificationPopUp crossPromotionNotificationPopUp;
	[Space]
	public GameObject popupCross;

	[Header ("Progressbar")]
	public Image progressBarPanel;
	public GameObject parentProgressBar;
	public RectTransform progressBarLoading;

	/// <summary>
	/// Set by Submit and cleared only when a close path finishes, so a second Submit while a popup
	/// is still animating out is ignored.
	/// </summary>
	static bool isClicked = false;
	/// <summary>
	/// True while the pause countdown runs; ClosePopup returns at once during that time.
	/// </summary>
	static bool isPauseCoundownActive = false;

	// Currency
	public static int currencyAmount = 0;

	/// <summary>
	/// Hides the canvas and progress bar but leaves the popup parent active at zero scale, so
	/// ShowPopup can grow it from nothing; a later duplicate instance initialises nothing.
	/// </summary>
	private void Awake () {
		if (Instance == null) {
			Instance = this;
			canvas.gameObject.SetActive (false);
			parentProgressBar.SetActive (false);
			parentPopUp.gameObject.SetActive (true);
			parentPopUp.localScale = PV.V_0_0_0;
			currencyGainAnim.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Opens the PopUp.
	/// </summary>
	/// <param name="title">Title.</param>
	/// <param name="description">Description.</param>
	/// <param name="type">Type.</param>
	public static void OpenPopUp (string title, string description, NotificationType type) {
		// Set panel active
		isNotificationOpened = true;
		// The canvas is reactivated on every open because close paths hide it; the backdrop fade
		// below reaches 0.75 alpha in 0.2 seconds of unscaled time.
		Instance.canvas.SetActive (true);
		// Animate
		Instance.notificationPanel.DOFade (0.75f, 0.2f).SetUpdate (true);

		// PopUps
		Instance.successPopup.gameObject.SetActive (false);
		// Every popup is deactivated before the switch so only the one it picks is visible,
		// whatever the previous popup left active.
		Instance.errorPopup.gameObject.SetActive (false);
		Instance.rubyGiftPopup.gameObject.SetActive (false);
		Instance.revivalPopup.gameObject.SetActive (false);
		Instance.exitPopup.gameObject.SetActive (false);
		Instance.pausePopup.gameObject.SetActive (false);
		Instance.ratePopup.gameObject.SetActive (false);
		Instance.newsPopup.gameObject.SetActive (false);
		Instance.giftPopup.gameObject.SetActive (false);
		Instance.storeSpecialCharacterPopUp.gameObject.SetActive (false);
		Instance.crossPromotionNotificationPopUp.gameObject.SetActive (false);
		Instance.fortuneWheelResultPopup.gameObject.SetActive (false);

		// A type with no case here leaves the backdrop showing with no popup and keeps the
		// previous currentNotificationType.
		switch (type) {
			case NotificationType.Success:
				currentNotificationType = NotificationType.Success;
				Instance.successPopup.SetText (title, description);
				Instance.successPopup.gameObject.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.Error:
				currentNotificationType = NotificationType.Error;
				Instance.errorPopup.SetText (title, description);
				Instance.errorPopup.gameObject.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.Rate:
				currentNotificationType = NotificationType.Rate;
				Instance.ratePopup.SetText (title, description);
				Instance.ratePopup.gameObject.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.RevivalOffer:
				currentNotificationType = NotificationType.RevivalOffer;
				Instance.revivalPopup.SetText (title, description);
				Instance.revivalPopup.gameObject.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.Pause:
				currentNotificationType = NotificationType.Pause;
				Instance.pausePopup.SetText (title, description);
				Instance.pausePopup.gameObject.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.Exit:
				currentNotificationType = NotificationType.Exit;
				Instance.exitPopup.SetText (title, description);
				Instance.exitPopup.gameObject.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.Currency:
				currentNotificationType = NotificationType.Currency;
				Instance.rubyGiftPopup.SetText (title, description);
				Instance.rubyGiftPopup.gameObject.SetActive (true);
				ShowPopup ();
				break;

			// DailyChallenge reuses the currency popup, and ClosePopup also treats it as a
			// currency type, so it ends with the gain animation.
			case NotificationType.DailyChallenge:
				currentNotificationType = NotificationType.DailyChallenge;
				Instance.rubyGiftPopup.SetText (title, description);
				Instance.rubyGiftPopup.gameObject.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.News:
				currentNotificationType = NotificationType.News;
				Instance.newsPopup.SetText (title, description);
				Instance.newsPopup.gameObject.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.Gift:
				currentNotificationType = NotificationType.Gift;
				Instance.giftPopup.SetText (title, description);
				Instance.giftPopup.gameObject.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.StoreSpecialCharacter:
				currentNotificationType = NotificationType.StoreSpecialCharacter;
				Instance.storeSpecialCharacterPopUp.SetText (title, description);
				Instance.storeSpecialCharacterPopUp.gameObject.SetActive (true);
				ShowPopup ();
				break;

			// The two fortune wheel types share one popup and differ only in which prize holder is
			// switched on.
			case NotificationType.FortuneWheelCurrency:
				currentNotificationType = NotificationType.FortuneWheelCurrency;
				Instance.fortuneWheelResultPopup.SetText (title, description);
				Instance.fortuneWheelResultPopup.gameObject.SetActive (true);
				Instance.fortuneWheelResultPopup.currencyPrizeHolder.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.FortuneWheelCharacter:
				currentNotificationType = NotificationType.FortuneWheelCharacter;
				Instance.fortuneWheelResultPopup.SetText (title, description);
				Instance.fortuneWheelResultPopup.gameObject.SetActive (true);
				Instance.fortuneWheelResultPopup.characterPrizeHolder.SetActive (true);
				ShowPopup ();
				break;

			case NotificationType.CrossPromotion:
				currentNotificationType = NotificationType.CrossPromotion;
				Instance.crossPromotionNotificationPopUp.SetText (title, description);
				Instance.crossPromotionNotificationPopUp.gameObject.SetActive (true);
				ShowPopup ();
				break;
		}
	}

	/// <summary>
	/// Function to Close the pop up.
	/// </summary>
	/// <param name="isToLoadGameMenu"></param>
	private static void ClosePopup (bool isToLoadGameMenu = false, System.Action CloseCallback = null) {
		// While the pause countdown runs, close requests are dropped entirely, including the
		// reload that Home asks for.
		if (isPauseCoundownActive) return;

		// Overshoots to 1.25 in 0.2 seconds, then the shrink below starts after a 0.2 second
		// delay, giving a pop-out; with no popup open only the shrink and fade run.
		if (isNotificationOpened) {
			Instance.parentPopUp.DOScale (1.25f, 0.2f).SetUpdate (true);
		}

		// Currency-style closes activate the gain animation object right away, under the fading
		// popup, so it is ready when CurrencyAnimStart plays it.
		if (currentNotificationType == NotificationType.Currency ||
		        currentNotificationType == NotificationType.DailyChallenge ||
		        currentNotificationType == NotificationType.Gift ||
		        currentNotificationType == NotificationType.FortuneWheelCurrency) {
			Instance.currencyGainAnim.gameObject.SetActive (true);
		}

		Instance.parentPopUp.DOScale (0f, 0.2f).SetDelay (0.2f).SetUpdate (true);
		// Completion fires about 0.4 seconds after the call (0.2 delay plus 0.2 fade). Only the
		// default branch resets the flags, hides the canvas and invokes CloseCallback; the pause
		// and currency branches leave that to PauseCountDown, UnPauseAndTakeToGameMenu or
		// CurrencyAnimStop.
		Instance.notificationPanel.DOFade (0f, 0.2f).SetDelay (0.2f).SetUpdate (true).OnComplete (() => {
			switch (currentNotificationType) {
				case NotificationType.Pause:
					// Only Home passes true; Submit and Cancel pass nothing, so closing a pause
					// popup through them starts the countdown.
					if (isToLoadGameMenu) {
						UnPauseAndTakeToGameMenu ();
					} else {
						PauseCountDown ();
					}
					break;
				case NotificationType.Currency:
				case NotificationType.Gift:
				case NotificationType.FortuneWheelCurrency:
				case NotificationType.DailyChallenge:
					CurrencyAnimStart ();
					break;
				default:
					isNotificationOpened = false;
					Instance.canvas.SetActive (false);
					isClicked = false;
					if (CloseCallback != null)
						CloseCallback ();
					break;
			}
		});
		// Raised immediately, before the close animation and its completion branch have run.
		GameEvents.OnNotificationPopupClose ();
	}

	/// <summary>
	/// Animate the currency gain
	/// </summary>
	private static void CurrencyAnimStart () {
		// Plays with the static currencyAmount, which callers must set before closing; the canvas
		// stays up until CurrencyAnimStop runs.
		Instance.currencyGainAnim.PlayAnim (currencyAmount);
	}

	/// <summary>
	/// Finishes the currency close path by hiding the gain animation and the canvas and clearing
	/// the open and click flags, which lets Submit act again.
	/// </summary>
	public static void CurrencyAnimStop () {
		Instance.currencyGainAnim.gameObject.SetActive (false);
		isNotificationOpened = false;
		Instance.canvas.SetActive (false);
		isClicked = false;
		Instance.canvas.SetActive (false);
	}

	/// <summary>
	/// GO back to the game menu
	/// </summary>
	private static void UnPauseAndTakeToGameMenu () {
		// Reloads whichever scene is current, after resetting the revival flag through
		// GameManager.
		isNotificationOpened = false;
		Instance.canvas.SetActive (false);
		isClicked = false;
		GameManager.ResetRevivalFlag ();
		Navigation.LoadScene (Navigation.GetCurrentScene (), 0f);
	}

	/// <summary>
	/// Handles the pause count down.
	/// </summary>
	private static void PauseCountDown () {
		isPauseCoundownActive = true;
		// The counter lives outside the sequence, so it carries across loops: the first loop shows
		// 3, the second 2 and the third 1.
		int counter = 3;
		// Each loop runs three 0.2 second scale steps: grow to 1.1 and set the number, settle at
		// 1, then shrink to 0.9 and clear the text. Three loops take 1.8 seconds, and SetUpdate
		// applies to the whole sequence, so it runs while the game is paused.
		Sequence mySequence = DOTween.Sequence ();
		mySequence.Append (Instance.pauseCountDownText.transform.DOScale (1.1f, 0.2f)).SetUpdate (true).AppendCallback (() => {
			Instance.pauseCountDownText.text = counter.ToString ();
			counter--;
		});
		mySequence.Append (Instance.pauseCountDownText.transform.DOScale (1f, 0.2f)).SetUpdate (true);
		mySequence.Append (Instance.pauseCountDownText.transform.DOScale (0.9f, 0.2f)).SetUpdate (true).AppendCallback (() => {
			Instance.pauseCountDownText.text = string.Empty;
		});
		mySequence.SetLoops (3, LoopType.Restart);
		// After the last loop, the text is hidden instantly, every flag is cleared and the canvas
		// is hidden, and only then does the game unpause.
		mySequence.OnComplete (() => {
			Instance.pauseCountDownText.transform.DOScale (0f, 0f).SetUpdate (true);
			Instance.pauseCountDownText.text = string.Empty;
			isNotificationOpened = false;
			Instance.canvas.SetActive (false);
			isClicked = false;
			isPauseCoundownActive = false;
			GameManager.UnPause ();
		});
	}

	/// <summary>
	/// ***************************
	/// Component Button Functions
	/// ***************************
	/// </summary>
	public static void Submit () {
		if (!isClicked) {
			isClicked = true;
			switch (currentNotificationType) {
				case NotificationType.Rate:
					ClosePopup ();
					break;

				// Only raises the event and does not close, so isClicked stays set until another
				// call closes the popup.
				case NotificationType.RevivalOffer:
					GameEvents.OnRevivalAccepted ();
					break;

				case NotificationType.Exit:
					GameEvents.OnApplicationExit ();
					ClosePopup ();
					// Quit is called right after the close starts, without waiting for its
					// animation.
					Application.Quit ();
					break;

				case NotificationType.Currency:
					ClosePopup ();
					break;

				case NotificationType.FortuneWheelCharacter:
					ClosePopup ();
					break;

				case NotificationType.CrossPromotion:
					ClosePopup ();
					break;

				default:
					ClosePopup ();
					break;
			}
		}
	}

	/// <summary>
	/// Not guarded by isClicked; RevivalPopup also calls it when its timer runs out, which counts
	/// as a declined revival.
	/// </summary>
	public static void Cancel () {
		switch (currentNotificationType) {
			case NotificationType.RevivalOffer:
				GameEvents.OnRevivalDeclined ();
				ClosePopup ();
				break;

			default:
				ClosePopup ();
				break;
		}
	}

	private static void ShowPopup () {
		// Scales from the current scale up to 1.25 and back to 1, 0.2 seconds each, and fires the
		// open event only after both steps, about 0.4 seconds in; Gift hides the shared close
		// cross while every other type shows it.
		Instance.parentPopUp.transform.DOScale (1.25f, 0.2f).SetUpdate (true).OnComplete (() => {
			Instance.parentPopUp.transform.DOScale (1f, 0.2f).SetUpdate (true).OnComplete (() => {
				if (currentNotificationType == NotificationType.Gift) {
					Instance.popupCross.SetActive (false);
				} else {
					Instance.popupCross.SetActive (true);
				}
				GameEvents.OnNotificationPopupOpen ();
			});
		});
	}

	/// <summary>
	/// Used mainly on the Social Services where we don't need the popup but show the progress animation
	/// </summary>
	public static void ShowProgressBar () {
		// Lets HideProgressBar ignore calls when no bar is showing; isNotificationOpened is left
		// unchanged.
		isProgressbarOpened = true;

		Instance.canvas.SetActive (true);
		Instance.progressBarPanel.DOFade (1f, 0.2f).SetUpdate (true);

		Instance.parentProgressBar.SetActive (true);
		Instance.progressBarLoading.DOScale (1.3f, 0.2f).SetUpdate (true);
		// This tween and the one above target the same scale; this one waits 0.2 seconds, so the
		// bar overshoots to 1.3 and then settles at 1.
		Instance.progressBarLoading.DOScale (1f, 0.2f).SetDelay (0.2f).SetUpdate (true);
	}

	public static void HideProgressBar () {
		if (isProgressbarOpened) {
			Instance.progressBarLoading.DOScale (1.3f, 0.2f).SetUpdate (true);
			Instance.progressBarLoading.DOScale (0f, 0.2f).SetDelay (0.2f).SetUpdate (true);

			// The bar group is deactivated and the flag cleared only when this fade completes, 0.4
			// seconds after the call.
			Instance.progressBarPanel.DOFade (0f, 0.2f).SetDelay (0.2f).SetUpdate (true).OnComplete (() => {
				Instance.parentProgressBar.SetActive (false);
				isProgressbarOpened = false;
			});
		}
	}

	/// <summary>
	/// Unpauses first, then closes with isToLoadGameMenu set; that flag only matters when the
	/// current type is Pause, where it reloads the scene instead of running the countdown.
	/// </summary>
	public static void Home () {
		GameEvents.OnPauseBackButtonPressed ();
		GameManager.UnPause ();
		ClosePopup (true);
	}
}
