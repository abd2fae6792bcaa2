using UnityEngine;

/// <summary>
/// Class handling our score logic
/// </summary>
public class ScoreManager : MonoBehaviour {

	public static ScoreManager Instance;

	public static int score;

	private const string BEST_SCORE_KEY = "BEST_SCORE_KEY";

	private void Awake () {
		if (Instance == null) {
			Instance = this;
		}
	}

	/// <summary>
	/// Score is static, so it persists across scenes until something resets it. The on-screen text
	/// is updated only when a gameplay UI exists.
	/// </summary>
	public void IncreaseScore (int s) {
		score += s;
		if (UIGamePlay.Instance != null) {
			UIGamePlay.Instance.scoreText.text = score.ToString ();
		}
	}

	// Once the Time is up, we set the best score
	public void SetBestScore (System.Action<bool> isToCelebrate) {
		// Saves and submits only a strict new best. The celebrate callback runs only when that
		// best is above 5.
		if (GetBestScore () < score) {
			SocialService.SetScore (score);
			PlayerPrefs.SetInt (BEST_SCORE_KEY, score);
			if (score > 5) {
				isToCelebrate (true);
			}
		}
	}

	// Simply call for the Best Score
	public static int GetBestScore () {
		// Returns 0 when no best score has been saved yet.
		return PlayerPrefs.GetInt (BEST_SCORE_KEY);
	}
}
