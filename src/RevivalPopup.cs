/*
 * Runs a five-second revival countdown whenever the popup is enabled: a label ticks once per
 * second while an image fill drains linearly, and an emptied fill calls Notification.Cancel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RevivalPopup : MonoBehaviour {
	public Text titleText;
	public Text descriptionText;
	public Image full;
	public Text text;

	private int counter = 5;
	private Tween fillTween;

	private void OnEnable () {
		InvokeRepeating ("Count", 0f, 1);

		fillTween = full.DOFillAmount (0, counter).SetEase (Ease.Linear).OnComplete (() => {
			Notification.Cancel ();
		});
	}

	private void OnDisable () {
		full.fillAmount = 1;
		counter = 5;
		CancelInvoke ("Count");
		fillTween.Kill ();
	}

	private void Count () {
		text.text = counter.ToString ();
		counter--;

		// The label shows 5 down to 0, and the repeat stops after the 0 tick.
		if (counter < 0) {
			CancelInvoke ("Count");
		}
	}

	public void SetText (string title, string description) {
		if (titleText != null) {
			titleText.text = title;
		}
		if (descriptionText != null) {
			descriptionText.text = description;
		}
	}
}
