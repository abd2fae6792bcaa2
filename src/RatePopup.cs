/*
 * Shows a rating popup whose images recolour when a rating is picked, revealing a yes button for
 * high ratings and a no button otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour {
	public Text titleText;
	public Text descriptionText;

	public Button yesButton;
	public Button noButton;
	public Image[] rateImages;

	private void Awake () {
		yesButton.interactable = false;
		noButton.interactable = false;
		yesButton.gameObject.SetActive (false);
		noButton.gameObject.SetActive (false);
	}

	public void SetText (string title, string description) {
		if (titleText != null) {
			titleText.text = title;
		}
		if (descriptionText != null) {
			descriptionText.text = description;
		}
	}

	public void RateImage (int index) {
		DoColor (index);
	}

	private void DoColor (int index) {
		for (int i = 0; i < rateImages.Length; i++) {
			rateImages[i].color = Color.yellow;
		}

		// Images before the index stay yellow and the rest turn black: with five images and index
		// 2, images 0 and 1 stay yellow and images 2 to 4 turn black.
		for (int i = 0; i < rateImages.Length; i++) {
			if (index > i) continue;
			rateImages[i].color = Color.black;
		}

		// An index of 4 or more shows only yes; any lower index shows only no.
		if (index > 3) {
			yesButton.interactable = true;
			noButton.interactable = false;
			yesButton.gameObject.SetActive (true);
			noButton.gameObject.SetActive (false);
		} else {
			yesButton.interactable = false;
			noButton.interactable = true;
			yesButton.gameObject.SetActive (false);
			noButton.gameObject.SetActive (true);
		}
	}
}
