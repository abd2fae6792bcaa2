/*
 * Popup view that writes a title and a description into its two labels. A label left unassigned in
 * the Inspector is skipped without error.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrossPromotionNotificationPopUp : MonoBehaviour
{
    public Text titleText;
    public Text descriptionText;
    public Image icon;

    public void Download() { }
    public void SetText(string title, string description)
    {
        if (titleText != null)
            titleText.text = title;

        if (descriptionText != null)
            descriptionText.text = description;
    }
}
