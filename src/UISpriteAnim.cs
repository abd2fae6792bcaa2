/*
 * Cycles an Image through a sprite array, advancing one frame each time more than duration seconds
 * of unscaled time pass, so it keeps animating while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISpriteAnim : MonoBehaviour {
	public float duration;
	public Image anim;
	public Sprite[] sprites;
	int currFrame;
	float animTimer;

	void LateUpdate () {
		animTimer += Time.unscaledDeltaTime;
		if (animTimer > duration) {
			animTimer = 0;
			PlayNextFrame ();
		}
	}
	private void PlayNextFrame () {
		currFrame++;

		try {
			currFrame %= sprites.Length;
			anim.sprite = sprites[currFrame];
		} catch (System.DivideByZeroException e) {
			Debug.LogError ("Assign sprite. animation sprite length is nada! " + e);
		}
	}
}
