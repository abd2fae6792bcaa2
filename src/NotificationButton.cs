/*
 * Routes a button click to the Notification handler or the sound, music or vibration toggle chosen
 * by buttonType, accepting one click per press and playing the button sound after each one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NotificationButton : MonoBehaviour, IPointerUpHandler {
	public NotificationButtonType buttonType;
	public Button button;

	/// <summary>
	/// Set on the first handled click and cleared on pointer up, so further clicks before the
	/// pointer is released are ignored.
	/// </summary>
	private bool isPlayPressed;

	private void Reset () {
		button = GetComponent<Button> ();
		buttonType = NotificationButtonType.Positive;
	}

	/// <summary>
	/// The listener is added on enable and removed on disable, so re-enabling the button never
	/// registers it twice.
	/// </summary>
	private void OnEnable () {
		button.onClick.AddListener (ButtonAction);
	}

	private void OnDisable () {
		button.onClick.RemoveListener (ButtonAction);
	}

	public void ButtonAction () {
		if (!isPlayPressed) {
			isPlayPressed = true;
			switch (buttonType) {
				case NotificationButtonType.Positive:
					Notification.Submit ();
					break;
				case NotificationButtonType.Negetive:
					Notification.Cancel ();
					break;
				case NotificationButtonType.Home:
					Notification.Home ();
					break;
				case NotificationButtonType.Sound:
					SoundManager.ToggleFX ();
					break;
				case NotificationButtonType.Music:
					SoundManager.ToggleMusic ();
					break;
				case NotificationButtonType.Vibration:
					VibrationManager.ToggleVibration ();
					VibrationManager.TriggerVibration (HapticTypes.Success);
					break;
			}
			SoundManager.PlayButtonSound ();
		}
	}

	public void OnPointerUp (PointerEventData eventData) {
		isPlayPressed = false;
	}
}
