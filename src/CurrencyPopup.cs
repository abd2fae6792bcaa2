/*
 * Drives a reward popup's entrance. On each enable, a background glow grows from zero to full size
 * in 0.2 s, and a particle object is shown once it finishes. Disabling kills the glow tween and
 * resets the glow and the particle, so the next enable replays from the start.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class CurrencyPopup : MonoBehaviour
{
    public Text titleText;
    public Text descriptionText;
    public GameObject resultParticle;
    public Transform bgGlowTransform;
    private Tween glowTween;

    void Awake()
    {
        bgGlowTransform.localScale = PV.V_0_0_0;
        resultParticle.SetActive(false);
    }
    void OnEnable()
    {
        PlayEffect();
    }
    void OnDisable()
    {
        // Killing the tween first keeps its OnComplete from showing the particle after the popup
        // is hidden.
        glowTween.Kill();
        bgGlowTransform.localScale = PV.V_0_0_0;
        bgGlowTransform.gameObject.SetActive(false);
        resultParticle.SetActive(false);
    }
    void PlayEffect()
    {
        bgGlowTransform.gameObject.SetActive(true);
        glowTween = bgGlowTransform.DOScale(1.0f, 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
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
