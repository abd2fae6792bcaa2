/*
 * Pulses the object's scale back and forth between its starting scale and that scale times amount,
 * in an endless yoyo tween that starts on enable. Disabling kills the tween and puts back the
 * starting scale captured in Awake.
 */
using UnityEngine;
using DG.Tweening;

public class ScaleEffect : MonoBehaviour
{
    public bool isIndependentUpdate;
    public bool isRandomScale;
    public float amount = 1.1f;
    public float duration = 0.6f;
    public Ease ease = Ease.OutQuad;

    private Transform _transform;
    private Tween scaleTween;
    private Vector3 originalScale;

    private void Awake()
    {
        _transform = GetComponent<Transform>();
        originalScale = _transform.localScale;
    }

    private void OnEnable()
    {
        // With isRandomScale, each enable picks a half-cycle length between 0.5 and 1 second and
        // ignores duration.
        if (isRandomScale)
            scaleTween = _transform.DOScale(originalScale * amount, Random.Range(0.5f, 1f)).SetEase(ease).SetLoops(-1, LoopType.Yoyo).SetUpdate(isIndependentUpdate);
        else
            scaleTween = _transform.DOScale(originalScale * amount, duration).SetEase(ease).SetLoops(-1, LoopType.Yoyo).SetUpdate(isIndependentUpdate);
    }

    private void OnDisable()
    {
        scaleTween.Kill();
        _transform.localScale = originalScale;
    }
}
