/*
 * Shows a prize result. Each enable hides both prize holders and grows a background glow from zero
 * over 0.2 s, revealing a particle object when the growth ends. Disabling kills that tween and
 * resets the glow and the particle, so a later enable starts clean. The labels are filled through
 * SetText, which skips any label left unassigned.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheelResultPopup : MonoBehaviour
{
    public Text titleText;
    public Text descriptionText;

    [Header("Holder References")]
    public GameObject currencyPrizeHolder;
    public GameObject characterPrizeHolder;

    public Image resultCharacterImage;
    public GameObject resultParticle;
    public Transform bgGlowTransform;
    private Tween glowTween;

    void Awake()
    {
        bgGlowTransform.localScale = PV.V_0_0_0;
        resultParticle.SetActive(false);
    }

    /// <summary>
    /// Both prize holders start hidden on every enable; Notification then shows the one for the
    /// prize.
    /// </summary>
    void OnEnable()
    {
        currencyPrizeHolder.SetActive(false);
        characterPrizeHolder.SetActive(false);
        PlayEffect();
    }

    void OnDisable()
    {
        // Killing the tween before the reset stops its OnComplete from re-showing the particle on
        // a hidden popup.
        glowTween.Kill();
        bgGlowTransform.localScale = PV.V_0_0_0;
        bgGlowTransform.gameObject.SetActive(false);
        resultParticle.SetActive(false);
    }

    void PlayEffect()
    {
        bgGlowTransform.gameObject.SetActive(true);

        glowTween = bgGlowTransform.DOScale(1.0f, 0.2f).SetEase(Ease.OutQuad).OnComplete(()=>
        {
            resultParticle.SetActive(true);
        });
    }

    public void SetText(string title, string description)
    {
        if (titleText != null)
            titleText.text = title;

        if (descriptionText != null)
            descriptionText.text = description;
    }
}
