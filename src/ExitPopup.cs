/*
 * Exit-confirmation popup view. SetText writes the title and description into whichever of the two
 * labels is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitPopup : MonoBehaviour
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
