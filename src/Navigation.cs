/*
 * Handles scene changes and the Back key. LoadScene fades a full-screen panel to opaque, then
 * loads a scene by build index. When Unity reports the load, OnSceneLoaded unpauses if needed,
 * resets game flags, re-arms LoadScene and fades the panel back out. isInLoading spans fade-in
 * start to fade-out end and makes Escape ignored meanwhile. FadeInOut reuses the panel to cover
 * and reveal around a callback without loading, and queues calls that arrive while one runs. The
 * static methods go through Instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class Navigation : MonoBehaviour {

	public static Navigation Instance;
	/// <summary>
	/// True while a FadeInOut cycle runs; calls made meanwhile wait in fadeInOutTasks.
	/// </summary>
	private static bool IsFadeInOutBusy;

	public static bool isInLoading;

	[SerializeField]
	private Image loadingPanel;

	private const float loadTime = 0.2f;

	private static Queue<Action> fadeInOutTasks = new Queue<Action> ();

	/// <summary>
	/// Set by LoadScene and cleared only in OnSceneLoaded, so a second LoadScene before the new
	/// scene arrives is dropped instead of starting another fade.
	/// </summary>
	private bool isClicked;

	private void Awake () {
		if (Instance == null) Instance = this;
    }

    private void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }

    private void OnLevelWasLoaded(int level)
    {
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (GlobalData.isInPause)
        {
            GameManager.UnPause();
        }
        GameManager.ResetFlags();
        isClicked = false;
        FadeOut();
    }

	private void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isInLoading) return;
            Back();
        }
    }

	/// <summary>
	/// Closes the topmost thing first, in this order: notification, progress bar, language panel,
	/// settings panel, then the purchase page, which returns to GamePlay. Otherwise it pauses
	/// gameplay, leaves game over for GamePlay, or goes to Exit.
	/// </summary>
	public void Back () {
        if (Notification.isNotificationOpened)
        {
            Notification.Cancel();
        }
        else if (Notification.isProgressbarOpened)
        {
            Notification.HideProgressBar();
        }
        else if (UIMenu.isLanguagePanelOpen)
        {
            UIMenu.Instance.CloseLanguage();
        }
        else if (UIMenu.isSettingsPanelOpen)
        {
            UIMenu.Instance.CloseSettings();
        }
        else if (UI.Instance.currentActivePage.name == UI.Instance.purchasePrefab.name)
        {
            LoadScene(Scenes.GamePlay, 0);
        }
        else if (!GlobalData.isInPause)
        {
            if(GlobalData.isInGamePlay)
            {
                GameManager.DoPause();
            }
            else
            {
                if (GlobalData.isInGameOver)
                {
                    LoadScene(Scenes.GamePlay, 0);
                }
                else
                      Exit();
            }
            
        }
        else
        {
            print("what to do ??");
        }
    }

    void OnApplicationPause()
    {
        if (GlobalData.isInGamePlay)
        {
            GameManager.DoPause();
        }
    }

    public void Exit()
    {
        // From the menu, Exit asks for confirmation through the quit popup; from any other scene
        // it returns to GamePlay.
        if (GetCurrentScene() == Scenes.Menu)
        {
            AppExit();
        }
        else
        {
            LoadScene(Scenes.GamePlay);
        }
    }

    void AppExit()
    {
        Notification.HideProgressBar();
        Notification.OpenPopUp(Localize.GetTextValue(Localize.GetMemberName(() => Messages.exit)), Localize.GetTextValue(Localize.GetMemberName(() => Messages.quit_the_game)), NotificationType.Exit);
    }

	void FadeIn (int sceneIndex, float delay = 0f) {
		GameEvents.OnSceneLoadStarted ();
		isInLoading = true;
		loadingPanel.gameObject.SetActive (true);
		// SetUpdate(true) runs the fade on unscaled time, so it finishes even when timeScale is 0
		// during a pause. The scene loads only once the panel is fully opaque.
		loadingPanel.DOFade (1f, loadTime).SetEase (Ease.OutExpo).SetDelay (delay).SetUpdate (true).OnComplete (() => {
			SceneManager.LoadScene (sceneIndex);
		});
	}

	void FadeOut () {
		// The slower 0.6 s fade reveals the new scene. Clearing isInLoading and the finished event
		// both wait until it ends.
		loadingPanel.DOFade (0f, .6f).SetEase (Ease.OutQuad).SetUpdate (true).OnComplete (() => {
			isInLoading = false;
			loadingPanel.gameObject.SetActive (false);

			GameEvents.OnSceneLoadFinished ();
		});
	}

	public static Scenes GetCurrentScene () {
		// The cast relies on each Scenes value equalling its scene's build index.
		return (Scenes)SceneManager.GetActiveScene ().buildIndex;
	}

	public static void LoadScene (Scenes scene, float loadDelay = 0) {
        if (Instance.isClicked)
            return;
        Instance.isClicked = true;
        Instance.FadeIn ((int)scene, loadDelay);
	}

	/// <summary>
	/// If call A is running, a later call B is wrapped and queued. When A's fade-out ends, the flag
	/// clears and B is dequeued and run, and B in turn dequeues the next. Queued calls therefore
	/// run one at a time, in arrival order.
	/// </summary>
	public static void FadeInOut (Action Callback = null) {
		if (IsFadeInOutBusy) {
			Action Task = () => {
				FadeInOut (Callback);
			};
			fadeInOutTasks.Enqueue (Task);
			return;
		}
		IsFadeInOutBusy = true;
		GameEvents.OnSceneLoadStarted ();
		Instance.loadingPanel.gameObject.SetActive (true);
		Instance.loadingPanel.DOFade (1f, loadTime).SetEase (Ease.OutExpo).SetUpdate (true).OnComplete (() => {
			// The callback runs while the panel is fully opaque, so changes it makes stay hidden
			// until the fade back out.
			if (Callback != null)
				Callback ();
			Instance.loadingPanel.DOFade (0f, loadTime).SetEase (Ease.OutQuad).SetUpdate (true).OnComplete (() => {
				Instance.loadingPanel.gameObject.SetActive (false);
				GameEvents.OnSceneLoadFinished ();
				IsFadeInOutBusy = false;
				if (fadeInOutTasks.Count > 0) {
					Action Task = fadeInOutTasks.Dequeue ();
					Task ();
				}
			});
		});
	}
}
