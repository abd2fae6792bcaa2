/*
 * Error popup view whose SetText fills the title and description labels, skipping any label left
 * unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ErrorPopup : MonoBehaviour
{
    public Text titleText;
    public Text descriptionText;
    public void SetText(string title, string description)
    {
        if (titleText != null)
            titleText.text = title;

        if (descriptionText != null)
            descriptionText.text = description;
    }
}
