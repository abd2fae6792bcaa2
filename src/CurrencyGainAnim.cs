/*
 * Plays a reward effect: star images fly one after another from fixed start points to a target,
 * shrinking and fading as they go. The dark panel behind them then fades out, and Notification is
 * told the effect has stopped. SetInitialPosition returns every star, its sequence and the panel
 * to the start state. It runs on Start, OnEnable and OnDisable, and at the head of each PlayAnim,
 * so a replay or a hide mid-flight never leaves stars half-moved. PlayAnim then starts Move, which
 * builds one DOTween sequence per star and keeps it in sequences so the reset can kill it.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CurrencyGainAnim : MonoBehaviour
{
    public Image currencyAnimPanel;
    public RectTransform[] starTransforms;
    public RectTransform targetTransform;
    /// <summary>
    /// Indexed in step with starTransforms, so it needs at least as many entries. The values are
    /// applied as world positions.
    /// </summary>
    public Vector3[] initialPositions;
    Sequence[] sequences;
    public float animDuration;
    public float callInterval;
    int starTransformsLength;
    Vector3[] firstPoses;
    #region Unity Callbacks
    void Awake()
    {
        starTransformsLength = starTransforms.Length;
        sequences = new Sequence[starTransformsLength];
    }
    void Start()
    {
        SetInitialPosition();
    }
    void SetInitialPosition()
    {
        RectTransform rect;
        for (int i = 0; i < starTransformsLength; i++)
        {
            rect = starTransforms[i];
            sequences[i].Kill(false);
            rect.position = initialPositions[i];
            rect.localScale = PV.V_1_1_1;
            
            Color tempColor = rect.GetComponent<Image>().color;
            tempColor.a = 1.0f;
            rect.GetComponent<Image>().color = tempColor;
            rect.gameObject.SetActive(true);
        }
        // Stops a Move coroutine that is still spacing out stars, so no new sequence starts after
        // the reset.
        StopAllCoroutines();
        currencyAnimPanel.color = new Color(0.0f, 0.0f, 0.0f, 0.7058824f);
    }
    void OnEnable()
    {
        SetInitialPosition();
    }
    [ContextMenu("OnDisable")]
    void OnDisable()
    {
        SetInitialPosition();
    }
    #endregion Unity Callbacks
    public void PlayAnim(int currencyToAdd)
    {
        SetInitialPosition();
        StartCoroutine(Move(currencyToAdd));
    }
    IEnumerator Move(int currencyToAdd)
    {
        for (int i = 0; i < starTransformsLength; i++)
        {
            RectTransform t = starTransforms[i];
            sequences[i] = DOTween.Sequence();
            // X runs twice as long as Y, so a star reaches the target's height first and curves
            // in. With animDuration 0.5, Y ends at 0.5 s, the fade at 0.875 s, and X and scale at
            // 1.0 s.
            sequences[i].Join(t.DOMoveX(targetTransform.position.x, animDuration * 2));
            sequences[i].Join(t.DOMoveY(targetTransform.position.y, animDuration));
            sequences[i].Join(t.GetComponent<Image>().DOFade(0.0f, animDuration * 1.75f));
            sequences[i].Join(t.DOScale(0.25f, animDuration * 2));
            sequences[i].OnComplete(() =>
            {
                // t is declared inside the loop, so each callback hides its own star.
                t.gameObject.SetActive(false);
            });
            yield return new WaitForSeconds(callInterval);
        }
        yield return new WaitForSeconds(callInterval);

        currencyAnimPanel.DOFade(0.0f, 0.2f).SetDelay(0.2f).SetUpdate(true).OnComplete(() =>
        {
            Notification.CurrencyAnimStop();
        });
    }
}
