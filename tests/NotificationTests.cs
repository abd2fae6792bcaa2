/*
 * Tests the Notification popups: which popup each NotificationType shows, the open animation and
 * backdrop, the buttons, Submit and Cancel, the countdown on resume from pause, the currency
 * closing animation, the progress bar, the revival countdown, rating, the daily gift and the
 * reward glow. N is short for the shared Notification instance, whose popups are its fields. Close
 * cancels the open popup and runs 2.5 s so closing animations can finish before the next step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NotificationTests
{
    public NotificationTests() => Game.Start();

    static Notification N => Notification.Instance;

    static void Close()
    {
        Notification.Cancel();
        Game.Run(2.5f);
    }

    [Fact]
    public void EachTypeShowsOnlyItsPopup()
    {
        // Currency and DailyChallenge share rubyGiftPopup, and both fortune wheel types share
        // fortuneWheelResultPopup, so Distinct runs before checking that exactly one popup is
        // active.
        var cases = new (NotificationType type, Component popup)[]
        {
            (NotificationType.Success, N.successPopup), (NotificationType.Error, N.errorPopup), (NotificationType.Rate, N.ratePopup),
            (NotificationType.RevivalOffer, N.revivalPopup), (NotificationType.Pause, N.pausePopup), (NotificationType.Exit, N.exitPopup),
            (NotificationType.Currency, N.rubyGiftPopup), (NotificationType.DailyChallenge, N.rubyGiftPopup), (NotificationType.News, N.newsPopup),
            (NotificationType.Gift, N.giftPopup), (NotificationType.StoreSpecialCharacter, N.storeSpecialCharacterPopUp),
            (NotificationType.FortuneWheelCurrency, N.fortuneWheelResultPopup), (NotificationType.FortuneWheelCharacter, N.fortuneWheelResultPopup),
            (NotificationType.CrossPromotion, N.crossPromotionNotificationPopUp),
        };
        int opened = 0;
        Action onOpen = () => opened++;
        GameEvents.OnNotificationPopupOpen += onOpen;
        // Each popup opens over the previous one without closing it, and must still leave only its
        // own popup active.
        foreach (var (type, popup) in cases)
        {
            Notification.OpenPopUp("Title " + type, "Text " + type, type);
            float largest = 0;
            // Thirty frames track the largest parentPopUp scale: it must pass 1.24 and then settle
            // at 1, an overshoot followed by a return.
            for (int i = 0; i < 30; i++)
            {
                EngineHost.Frame();
                largest = Math.Max(largest, N.parentPopUp.localScale.x);
            }
            Assert.True(N.canvas.activeSelf);
            Assert.Equal(0.75f, N.notificationPanel.color.a, 2);
            Assert.Equal(new[] { popup.gameObject }, cases.Select(c => c.popup.gameObject).Distinct().Where(g => g.activeSelf));
            // The popup types differ, so titleText and descriptionText are read through
            // reflection; each popup type needs public fields with those exact names.
            Assert.Equal("Title " + type, ((Text)popup.GetType().GetField("titleText").GetValue(popup)).text);
            Assert.Equal("Text " + type, ((Text)popup.GetType().GetField("descriptionText").GetValue(popup)).text);
            Assert.True(largest > 1.24f);
            Assert.Equal(1f, N.parentPopUp.localScale.x, 3);
            // The close cross shows for every type except Gift.
            Assert.Equal(type != NotificationType.Gift, N.popupCross.activeSelf);
        }
        GameEvents.OnNotificationPopupOpen -= onOpen;
        // OnNotificationPopupOpen fires once per OpenPopUp, 14 times for the 14 cases.
        Assert.Equal(cases.Length, opened);

        Close();
        Assert.False(N.canvas.activeSelf);
        Assert.False(Notification.isNotificationOpened);
    }

    [Fact]
    public void ResumingFromPauseCountsDownThenUnpauses()
    {
        Game.Load(Scenes.GamePlay);
        GlobalData.isInGamePlay = true;
        // Escape during play pauses: timeScale is 0 and the pause popup is fully open at scale 1.
        EngineHost.PressKey(KeyCode.Escape);
        Game.Run(0.5f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(N.pausePopup.gameObject.activeSelf);
        Assert.Equal(1f, N.parentPopUp.localScale.x, 3);

        // Positive on the pause popup starts a countdown that shows 3, 2, 1 on pauseCountDownText.
        Game.Press(NotificationButtonType.Positive);
        var shown = new List<string>();
        // The loop ends when the canvas turns off, with 300 frames as an upper bound.
        for (int i = 0; i < 300 && N.canvas.activeSelf; i++)
        {
            EngineHost.Frame();
            if (N.pauseCountDownText.text != "" && shown.LastOrDefault() != N.pauseCountDownText.text)
                shown.Add(N.pauseCountDownText.text);
            // timeScale stays 0 while fewer than three numbers have shown or the canvas is still
            // on, and is 1 only after that.
            Assert.Equal(shown.Count < 3 || N.canvas.activeSelf ? 0 : 1, Time.timeScale);
        }
        Assert.Equal(new[] { "3", "2", "1" }, shown);
        Assert.False(N.canvas.activeSelf);
        Assert.False(GlobalData.isInPause);
        Assert.False(Notification.isNotificationOpened);
        Game.Load(Scenes.Menu);
    }

    [Fact]
    public void HomeFromPauseUnpausesAndReloadsTheScene()
    {
        Game.Load(Scenes.GamePlay);
        var page = UI.Instance.currentActivePage;
        // Home on the pause popup restores timeScale 1, closes the canvas, reloads GamePlay and
        // destroys the earlier page.
        GameManager.DoPause();
        Game.Run(0.5f);
        Game.Press(NotificationButtonType.Home);
        Game.Run(2);
        Assert.Equal(1, Time.timeScale);
        Assert.False(N.canvas.activeSelf);
        Assert.Equal(Scenes.GamePlay, Navigation.GetCurrentScene());
        Assert.False(page);
        Game.Load(Scenes.Menu);
    }

    [Fact]
    public void AButtonActsOnceUntilThePointerIsReleased()
    {
        // played is the fx source's list of played clips; its count tells how many button actions
        // ran.
        var played = SoundManager.Instance.fxSource.played;
        Notification.OpenPopUp("Exit", "Quit?", NotificationType.Exit);
        Game.Run(0.5f);
        var button = N.exitPopup.GetComponentsInChildren<NotificationButton>().Single(b => b.buttonType == NotificationButtonType.Negetive);
        int before = played.Count;
        // Two onClick invokes with no pointer release in between act once, playing one clip. A
        // real click, press then release, acts again.
        button.button.onClick.Invoke();
        button.button.onClick.Invoke();
        Assert.Equal(before + 1, played.Count);
        Game.Run(0.5f);
        Assert.False(N.canvas.activeSelf);

        Notification.OpenPopUp("Exit", "Quit?", NotificationType.Exit);
        Game.Run(0.5f);
        EngineHost.Click(button.transform.position, button.gameObject);
        Assert.Equal(before + 2, played.Count);
        Game.Run(0.5f);
    }

    [Fact]
    public void SubmitClosesTheRatingQuitsOnExitAndLeavesTheRevivalOfferOpen()
    {
        // Submit on Rate closes without accepting the revival. On RevivalOffer it raises
        // OnRevivalAccepted and leaves the canvas on. On Exit it raises OnApplicationExit and
        // Application.quitting and closes. The tuple checks for one of each.
        int accepted = 0, exits = 0, quits = 0;
        Action onAccept = () => accepted++, onExit = () => exits++, onQuit = () => quits++;
        GameEvents.OnRevivalAccepted += onAccept;
        GameEvents.OnApplicationExit += onExit;
        Application.quitting += onQuit;
        Notification.OpenPopUp("t", "d", NotificationType.Rate);
        Game.Run(0.5f);
        Notification.Submit();
        Game.Run(0.5f);
        Assert.False(N.canvas.activeSelf);
        Assert.Equal(0, accepted);
        Notification.OpenPopUp("t", "d", NotificationType.RevivalOffer);
        Game.Run(0.5f);
        Notification.Submit();
        Game.Run(0.5f);
        Assert.True(N.canvas.activeSelf);
        Close();
        Notification.OpenPopUp("t", "d", NotificationType.Exit);
        Game.Run(0.5f);
        Notification.Submit();
        Game.Run(0.5f);
        GameEvents.OnRevivalAccepted -= onAccept;
        GameEvents.OnApplicationExit -= onExit;
        Application.quitting -= onQuit;
        Assert.Equal((1, 1, 1), (accepted, exits, quits));
        Assert.False(N.canvas.activeSelf);
    }

    [Fact]
    public void ClosingACurrencyPopupFliesEachStarThenTurnsTheCanvasOff()
    {
        // Gift and FortuneWheelCurrency close through the same star animation as Currency and
        // DailyChallenge.
        foreach (var type in new[] { NotificationType.Currency, NotificationType.DailyChallenge, NotificationType.Gift, NotificationType.FortuneWheelCurrency })
        {
            Notification.OpenPopUp("t", "d", type);
            Game.Run(0.5f);
            Notification.Submit();
            bool allHiddenWhileOpen = false;
            for (int i = 0; i < 300 && N.canvas.activeSelf; i++)
            {
                EngineHost.Frame();
                // At some frame while the canvas is still on, every star must be hidden, so the
                // stars finish before the canvas turns off.
                allHiddenWhileOpen |= N.canvas.activeSelf && N.currencyGainAnim.starTransforms.All(s => !s.gameObject.activeSelf);
            }
            // The type name in the message identifies which case failed.
            Assert.True(allHiddenWhileOpen, type.ToString());
            Assert.False(N.canvas.activeSelf);
            Assert.False(N.currencyGainAnim.gameObject.activeSelf);
            Assert.False(Notification.isNotificationOpened);
        }
    }

    [Fact]
    public void TheProgressBarShowsAndHides()
    {
        // When shown, the panel alpha and the loading scale are 1. When hidden, the loading scale
        // is back to 0 and the parent is off.
        Notification.ShowProgressBar();
        Game.Run(0.5f);
        Assert.True(N.parentProgressBar.activeSelf && Notification.isProgressbarOpened);
        Assert.Equal(1f, N.progressBarPanel.color.a, 2);
        Assert.Equal(1f, N.progressBarLoading.localScale.x, 2);
        Notification.HideProgressBar();
        Game.Run(0.5f);
        Assert.False(N.parentProgressBar.activeSelf || Notification.isProgressbarOpened);
        Assert.Equal(0f, N.progressBarLoading.localScale.x, 2);
    }

    [Fact]
    public void TheRevivalOfferCountsDownThenClosesItselfAsDeclined()
    {
        var revival = N.revivalPopup;
        int declined = 0;
        Action onDecline = () => declined++;
        GameEvents.OnRevivalDeclined += onDecline;
        // The number counts 5, 4, 3, 2, 1, 0, and the fill is about half at frame 150. At the end
        // the popup closes itself and raises OnRevivalDeclined once.
        Notification.OpenPopUp("t", "d", NotificationType.RevivalOffer);
        var shown = new List<string>();
        for (int i = 0; i < 360 && N.canvas.activeSelf; i++)
        {
            EngineHost.Frame();
            if (revival.text.text != "" && shown.LastOrDefault() != revival.text.text)
                shown.Add(revival.text.text);
            if (i == 150)
                Assert.Equal(0.5f, revival.full.fillAmount, 1);
        }
        Assert.Equal(new[] { "5", "4", "3", "2", "1", "0" }, shown);
        Assert.False(N.canvas.activeSelf);
        Assert.Equal(1, declined);

        // Reopening starts again at 5 with the bar nearly full. A Cancel also counts as a decline,
        // bringing the total to 2.
        Notification.OpenPopUp("t", "d", NotificationType.RevivalOffer);
        Game.Run(0.1f);
        Assert.Equal("5", revival.text.text);
        Assert.True(revival.full.fillAmount > 0.97f);
        Close();
        GameEvents.OnRevivalDeclined -= onDecline;
        Assert.Equal(2, declined);
    }

    [Fact]
    public void RatingColoursTheStarsAndPicksTheButton()
    {
        var rate = N.ratePopup;
        // Stars below the given count turn yellow and the rest black. Above 3 only the yes button
        // shows, at 3 or fewer only no; for example 4 gives four yellow, one black and the yes
        // button.
        foreach (var stars in new[] { 4, 3 })
        {
            rate.RateImage(stars);
            Assert.Equal(Enumerable.Range(0, 5).Select(i => i < stars ? Color.yellow : Color.black), rate.rateImages.Select(i => i.color));
            Assert.Equal(stars > 3, rate.yesButton.gameObject.activeSelf && rate.yesButton.interactable);
            Assert.Equal(stars <= 3, rate.noButton.gameObject.activeSelf && rate.noButton.interactable);
            Assert.NotEqual(rate.yesButton.gameObject.activeSelf, rate.noButton.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheGiftPopupMarksDoneDaysAndPulsesToday()
    {
        // With currentGiftDay 3, boxes 0 and 1 get the done image. Box 2 is today, with the
        // current colour, the today text and a pulse above 1.01. Box 3 is in the future, labelled
        // day_4 and unscaled.
        GlobalData.currentGiftDay = 3;
        Notification.OpenPopUp("t", "d", NotificationType.Gift);
        Game.Run(0.5f);
        var gift = N.giftPopup;
        var boxes = gift.giftBoxs;
        Assert.Equal(new[] { true, true, false, false, false, false, false }, boxes.Select(b => b.giftDoneImage.gameObject.activeSelf));
        Assert.Equal(gift.starDeactiveSprite, boxes[1].giftBoxStarIcon.sprite);
        Assert.Equal(gift.bgImageCurrentColor, boxes[2].giftBoxBgImage.color);
        Assert.Equal(gift.bgImageFutureColor, boxes[3].giftBoxBgImage.color);
        Assert.Equal(Localize.GetTextValue("today"), boxes[2].giftBoxDayText.text);
        Assert.Equal(Localize.GetTextValue("day_4"), boxes[3].giftBoxDayText.text);
        Assert.True(boxes[2].giftTransform.localScale.x > 1.01f);
        Assert.Equal(1f, boxes[3].giftTransform.localScale.x);
        Close();
        // Set back to day 1 so later tests start from there.
        GlobalData.currentGiftDay = 1;
    }

    [Fact]
    public void RewardPopupsGrowTheirGlowThenStartTheParticle()
    {
        var wheel = N.fortuneWheelResultPopup;
        var currency = N.rubyGiftPopup;
        foreach (var type in new[] { NotificationType.Currency, NotificationType.FortuneWheelCurrency, NotificationType.FortuneWheelCharacter })
        {
            // Currency uses rubyGiftPopup's glow and particle; both wheel types use
            // fortuneWheelResultPopup's.
            var (glow, particle) = type == NotificationType.Currency ? (currency.bgGlowTransform, currency.resultParticle) : (wheel.bgGlowTransform, wheel.resultParticle);
            Notification.OpenPopUp("t", "d", type);
            // After two frames the glow is partway grown and the particle off; by 0.3 s the glow
            // reaches 1 and the particle is on.
            EngineHost.Frame();
            EngineHost.Frame();
            Assert.InRange(glow.localScale.x, 0.01f, 0.9f);
            Assert.False(particle.activeSelf);
            Game.Run(0.3f);
            Assert.Equal(1f, glow.localScale.x, 3);
            Assert.True(particle.activeSelf);
            // For FortuneWheelCurrency the currency holder is on and the character holder off; for
            // FortuneWheelCharacter that combination must not hold.
            if (type != NotificationType.Currency)
                Assert.Equal(type == NotificationType.FortuneWheelCurrency, wheel.currencyPrizeHolder.activeSelf && !wheel.characterPrizeHolder.activeSelf);
        }
        // Opening another type resets the wheel's glow to 0 and turns its particle off straight
        // away, before any frame runs.
        Notification.OpenPopUp("t", "d", NotificationType.Success);
        Assert.Equal(0f, wheel.bgGlowTransform.localScale.x);
        Assert.False(wheel.resultParticle.activeSelf);
        Close();
    }
}
