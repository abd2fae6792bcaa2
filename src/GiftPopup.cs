/*
 * Renders a daily gift calendar from GlobalData.currentGiftDay. Each enable restyles every GiftBox
 * as past, current or future and sets its day label, and the current box pulses. GiftBox owns that
 * pulse: it records its scale before starting an endless yoyo tween and puts that scale back when
 * disabled, so a box shown again does not keep a half-grown size.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GiftBox : MonoBehaviour
{
    public Transform giftTransform;
    public Image giftBoxBgImage;
    public Image giftBoxStarIcon;
    public Text giftBoxStarText;
    public Text giftBoxDayText;
    public Image giftDoneImage;

    Tween scaleTween;
    /// <summary>
    /// Recorded on enable and again in PlayTween, so OnDisable restores the scale the box had
    /// before it started pulsing.
    /// </summary>
    Vector3 originalScale;
    float amount = 1.1f;
    float duration = 0.6f;

    void OnEnable()
    {
        originalScale = giftTransform.localScale;
    }
    public void PlayTween()
    {
        originalScale = giftTransform.localScale;
        // Loops of -1 repeat forever. Each cycle grows to 1.1 times the recorded scale over 0.6 s
        // and yoyos back.
        scaleTween = giftTransform.DOScale(originalScale * amount, duration).SetEase(Ease.OutQuad).SetLoops(-1, LoopType.Yoyo);
    }
    void OnDisable()
    {
        // Kill(false) stops the pulse where it is; the recorded scale is then put back so the box
        // does not stay enlarged.
        scaleTween.Kill(false);
        giftTransform.localScale = originalScale;
    }
}
public class GiftPopup : MonoBehaviour
{
    [Header("References")]
    public Text titleText;
    public Text descriptionText;
    public GiftBox[] giftBoxs;
    [Header("Colors")]
    public Color bgImagePreviousColor;
    public Color bgImageCurrentColor;
    public Color bgImageFutureColor;
    public Color starPreviousColor;

    [Header("Assets")]
    public Sprite starActiveSprite;
    public Sprite starDeactiveSprite;

    void OnEnable()
    {
        SetArtWorks();
    }
    public void SetArtWorks()
    {
        SetAppropriateArtWork(GlobalData.currentGiftDay);
    }
    /// <summary>
    /// n is the 1-based current day and must lie between 1 and giftBoxs.Length; an n of 0 reads
    /// index -1 and throws. Every box is first reset to the future look, and earlier boxes are then
    /// overwritten, so no style from a previous day remains.
    /// </summary>
    void SetAppropriateArtWork(int n)
    {
        for(int i = 0; i < giftBoxs.Length ; i++)
        {
            giftBoxs[i].giftDoneImage.gameObject.SetActive(false);
            giftBoxs[i].giftBoxBgImage.color = bgImageFutureColor;
            giftBoxs[i].giftBoxStarIcon.color = Color.white;
            giftBoxs[i].giftBoxStarIcon.sprite = starActiveSprite;

            string day = string.Empty;
            // Labels exist for days 1 to 7 only. Any box past the seventh keeps an empty label.
            switch(i + 1)
            {
                case 1: day = Localize.GetTextValue(Localize.GetMemberName(() => Messages.day_1));break;
                case 2: day = Localize.GetTextValue(Localize.GetMemberName(() => Messages.day_2));break;
                case 3: day = Localize.GetTextValue(Localize.GetMemberName(() => Messages.day_3));break;
                case 4: day = Localize.GetTextValue(Localize.GetMemberName(() => Messages.day_4));break;
                case 5: day = Localize.GetTextValue(Localize.GetMemberName(() => Messages.day_5));break;
                case 6: day = Localize.GetTextValue(Localize.GetMemberName(() => Messages.day_6));break;
                case 7: day = Localize.GetTextValue(Localize.GetMemberName(() => Messages.day_7));break;
            }
            giftBoxs[i].giftBoxDayText.text = day.ToString();
        }

        // With n = 3, boxes 0 and 1 get the done mark, the previous colours and the inactive star
        // sprite. Box 2 becomes current with the today label and the pulse, and boxes 3 onward
        // keep the future look.
        for (int i = 0; i < n - 1; i++)
        {
            giftBoxs[i].giftDoneImage.gameObject.SetActive(true);
            giftBoxs[i].giftBoxBgImage.color = bgImagePreviousColor;
            giftBoxs[i].giftBoxStarIcon.color = starPreviousColor;
            giftBoxs[i].giftBoxStarIcon.sprite = starDeactiveSprite;
        }
        giftBoxs[n - 1].giftBoxBgImage.color = bgImageCurrentColor;
        giftBoxs[n-1].giftBoxDayText.text = Localize.GetTextValue(Localize.GetMemberName(() => Messages.today));
        giftBoxs[n-1].PlayTween();
    }


    public void SetText(string title, string description)
    {
        if (titleText != null)
            titleText.text = title;

        if (descriptionText != null)
            descriptionText.text = description;
    }
}
