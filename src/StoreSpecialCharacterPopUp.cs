/*
 * Sets the special character popup's title and description text, skipping unassigned labels; its
 * image field is not changed here.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreSpecialCharacterPopUp : MonoBehaviour {
	public Text titleText;
	public Text descriptionText;
	public Image image;

	public void SetText (string title, string description) {
		if (titleText != null) {
			titleText.text = title;
		}
		if (descriptionText != null) {
			descriptionText.text = description;
		}
	}
}
