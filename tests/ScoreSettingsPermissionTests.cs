/*
 * Tests the score, the settings switches and their saving, and the native permission bridge. The
 * asserts read Local.scores for reported scores, Handheld.vibrations for vibrations and the fx
 * source's played list for clicks. Permission.answer is set to choose the reply to the next
 * permission request. Each test puts back what it changes, since these statics last for the whole
 * process.
 */
using System.Collections.Generic;
using com.themascoteers.unitynative;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class ScoreSettingsPermissionTests
{
    public ScoreSettingsPermissionTests() => Game.Start();

    [Fact]
    public void TheScoreShowsInGamePlayAndOnlyAStrictBestIsSavedAndReported()
    {
        Game.Load(Scenes.GamePlay);
        // The best score and the reported scores persist across tests, so both are cleared first.
        PlayerPrefs.SetInt("BEST_SCORE_KEY", 0);
        Local.scores.Clear();
        Assert.Equal(0, ScoreManager.GetBestScore());
        var celebrations = new List<bool>();
        ScoreManager.score = 0;
        // IncreaseScore updates the score text in GamePlay as well as the score.
        ScoreManager.Instance.IncreaseScore(3);
        Assert.Equal("3", UIGamePlay.Instance.scoreText.text);

        // From a best of 0, a score of 3 is saved and reported without calling the callback. An
        // equal score of 3 is neither saved nor reported. Then 7 over 3 is saved, reported and
        // calls the callback with true.
        ScoreManager.Instance.SetBestScore(celebrations.Add);
        Assert.Equal(3, ScoreManager.GetBestScore());
        Assert.Equal(3, Assert.Single(Local.scores.Values));
        Local.scores.Clear();
        ScoreManager.Instance.SetBestScore(celebrations.Add);
        Assert.Empty(Local.scores);
        Assert.Empty(celebrations);

        ScoreManager.Instance.IncreaseScore(4);
        ScoreManager.Instance.SetBestScore(celebrations.Add);
        Assert.Equal(7, ScoreManager.GetBestScore());
        Assert.Equal(7, Assert.Single(Local.scores.Values));
        Assert.Equal(new[] { true }, celebrations);
        ScoreManager.score = 0;
        Game.Load(Scenes.Menu);
    }

    [Fact]
    public void TheSettingButtonsFlipTheirSwitches()
    {
        UIMenu.Instance.settingsPanel.SetActive(UIMenu.isSettingsPanelOpen = true);
        var sound = SoundManager.Instance;
        int played = sound.fxSource.played.Count, vibrations = Handheld.vibrations;

        // The first Sound and Music presses play no click and mute the music. Pressing both again
        // unmutes and plays two clicks, the first of them buttonClip.
        Game.Press(NotificationButtonType.Sound);
        Game.Press(NotificationButtonType.Music);
        Assert.True(sound.musicSource.mute);
        Assert.Equal(played, sound.fxSource.played.Count);
        Game.Press(NotificationButtonType.Sound);
        Game.Press(NotificationButtonType.Music);
        Assert.False(sound.musicSource.mute);
        Assert.Equal(played + 2, sound.fxSource.played.Count);
        Assert.Equal(sound.buttonClip, sound.fxSource.played[played]);

        // The first Vibration press does not vibrate; the second vibrates once.
        Game.Press(NotificationButtonType.Vibration);
        Assert.Equal(vibrations, Handheld.vibrations);
        Game.Press(NotificationButtonType.Vibration);
        Assert.Equal(vibrations + 1, Handheld.vibrations);
        UIMenu.Instance.CloseSettings();
    }

    [Fact]
    public void TheSwitchesAreSavedForTheNextStart()
    {
        // After music is toggled, a new SoundManager with its own music source starts muted from
        // what was saved. Toggling again sets it back for later tests.
        SoundManager.ToggleMusic();
        var holder = GameBuilder.Node(null, "Sound", false);
        var restarted = holder.AddComponent<SoundManager>();
        restarted.musicSource = holder.AddComponent<AudioSource>();
        holder.SetActive(true);
        Assert.True(restarted.musicSource.mute);
        SoundManager.ToggleMusic();
        Object.Destroy(holder);
    }

    [Fact]
    public void EachPermissionAnswerReachesItsEvent()
    {
        var heard = new List<string>();
        // Granting is the reply when no other answer is set, as the CAMERA request shows; DenyOnce
        // and DenyForever are then set for the next two requests. Each reply raises its own event
        // with the full Android permission string.
        NativeActivity.Permission granted = p => heard.Add("granted " + p), once = p => heard.Add("once " + p), forever = p => heard.Add("forever " + p);
        NativeActivity.OnPermissionGranted += granted;
        NativeActivity.OnPermissionDeniedOnce += once;
        NativeActivity.OnPermissionDeniedForever += forever;
        Assert.Equal("NativeActivity", NativeActivity.Instance.gameObject.name);

        Assert.False(NativeActivity.IsPermitted(AndroidPermission.CAMERA));
        NativeActivity.RequestPremission(AndroidPermission.CAMERA);
        Assert.True(NativeActivity.IsPermitted(AndroidPermission.CAMERA));
        Permission.answer = Permission.Answer.DenyOnce;
        NativeActivity.RequestPremission(AndroidPermission.READ_EXTERNAL_STORAGE);
        Permission.answer = Permission.Answer.DenyForever;
        NativeActivity.RequestPremission(AndroidPermission.WRITE_EXTERNAL_STORAGE);
        // Set back to Grant for later tests.
        Permission.answer = Permission.Answer.Grant;
        Assert.True(NativeActivity.IsPermissionDeniedForever(AndroidPermission.WRITE_EXTERNAL_STORAGE));
        Assert.False(NativeActivity.IsPermitted(AndroidPermission.READ_EXTERNAL_STORAGE));

        NativeActivity.OnPermissionGranted -= granted;
        NativeActivity.OnPermissionDeniedOnce -= once;
        NativeActivity.OnPermissionDeniedForever -= forever;
        Assert.Equal(new[] { "granted android.permission.CAMERA", "once android.permission.READ_EXTERNAL_STORAGE", "forever android.permission.WRITE_EXTERNAL_STORAGE" }, heard);
    }

    [Fact]
    public void ASecondNativeActivityDestroysItself()
    {
        var first = NativeActivity.Instance;
        var holder = GameBuilder.Node(null, "Other");
        holder.AddComponent<NativeActivity>();
        // A second NativeActivity destroys its own GameObject straight away, so the holder
        // converts to false and the first instance stays Instance.
        Assert.False(holder);
        Assert.Same(first, NativeActivity.Instance);
    }
}
