/*
 * Fills the pause popup's title and description labels, skipping any label that is left
 * unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePopup : MonoBehaviour {
	public Text titleText;
	public Text descriptionText;

	public void SetText (string title, string description) {
		if (titleText != null) {
			titleText.text = title;
		}
		if (descriptionText != null) {
			descriptionText.text = description;
		}
	}
}
