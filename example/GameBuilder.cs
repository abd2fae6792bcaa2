// The start's engine part: builds in code what the service prefab and the two scenes would hold,
// registers the scenes and loads the first. Tests start the game through it too.
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start must run before the scene builders, because they read servicePrefab; Run only adds frames
/// after that.
/// </summary>
public static class GameBuilder
{
    /// <summary>
    /// Set by Start and read by SceneRoot, which hands it to each scene's ServiceInstantiator; a
    /// scene built before Start would get null here.
    /// </summary>
    static GameObject servicePrefab;

    /// <summary>
    /// Builds the service prefab, registers the scenes, loads the Menu scene and runs one frame.
    /// </summary>
    public static void Start()
    {
        Application.isPlaying = true;
        // Must come before any scene is loaded, since SceneRoot reads servicePrefab.
        servicePrefab = BuildServicePrefab();
        // Each slot is keyed by the scene's build index, the same int LoadScene receives:
        // Scenes.Menu is 0, so LoadScene(0) pairs with BuildMenu, and GamePlay (1) with
        // BuildGamePlay.
        EngineHost.scenes[(int)Scenes.Menu] = BuildMenu;
        EngineHost.scenes[(int)Scenes.GamePlay] = BuildGamePlay;
        SceneManager.LoadScene((int)Scenes.Menu);
        EngineHost.Frame();
    }

    /// <summary>
    /// Runs frames of 1/60 s for `seconds` of unscaled time.
    /// </summary>
    public static void Run(float seconds)
    {
        // Time is summed in float steps of 1/60f, so Run(0.5f) gives about 30 frames, and rounding
        // of the sum can add one more; zero or a negative value runs no frame.
        for (float time = 0; time < seconds; time += 1 / 60f)
            EngineHost.Frame();
    }

    /// <summary>
    /// The prefab is an asset: it stays inactive, so none of its scripts run until a copy is made.
    /// </summary>
    public static GameObject BuildServicePrefab()
    {
        var prefab = new GameObject();
        prefab.name = "ServicePrefab";
        // Deactivated before any AddComponent, so no Awake runs on these originals; otherwise
        // SoundManager.Awake would read musicSource while it is still null, and SoundManager and
        // UI would claim their Instance for the prefab itself.
        prefab.SetActive(false);
        // Kept across scene loads, since both scenes' ServiceInstantiators refer to this one
        // object.
        Object.DontDestroyOnLoad(prefab);
        var root = prefab.transform;

        prefab.AddComponent<Localize>();
        prefab.AddComponent<ScoreManager>();
        var sound = prefab.AddComponent<SoundManager>();
        // Both sources sit on the same object; only which field gets which one tells music from
        // effects.
        sound.musicSource = prefab.AddComponent<AudioSource>();
        sound.fxSource = prefab.AddComponent<AudioSource>();
        sound.buttonClip = new AudioClip { name = "ButtonClick" };
        // Created inactive as a child of the prefab; UI only holds it as purchasePrefab.
        prefab.AddComponent<UI>().purchasePrefab = Node(root, "PurchasePage", false);
        Node<NativeActivity>(root, "NativeActivityHolder");

        var navigation = prefab.AddComponent<Navigation>();
        var loadingPanel = Node<Image>(Node<Canvas>(root, "LoadingCanvas").transform, "LoadingPanel");
        loadingPanel.color = new Color(0, 0, 0, 0);
        loadingPanel.gameObject.SetActive(false);
        // The field is private, so it is set by reflection; if Navigation renames it, GetField
        // returns null and SetValue throws a NullReferenceException.
        typeof(Navigation).GetField("loadingPanel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(navigation, loadingPanel);

        var notification = prefab.AddComponent<Notification>();
        var canvas = Node<Canvas>(root, "NotificationCanvas").transform;
        notification.canvas = canvas.gameObject;
        notification.notificationPanel = Node<Image>(canvas, "NotificationPanel");
        // Alpha 0: the panel starts fully transparent, like the loading panel.
        notification.notificationPanel.color = new Color(0, 0, 0, 0);
        // Every popup is a direct child of ParentPopUp, and each popup's buttons are direct
        // children of the popup; Program relies on this when it takes a Positive button's parent
        // as its popup.
        var popups = notification.parentPopUp = Node<RectTransform>(canvas, "ParentPopUp");
        // The cross is a Negetive button directly under ParentPopUp, outside every popup, and it
        // is left active.
        notification.popupCross = Button(popups, NotificationButtonType.Negetive).gameObject;
        notification.successPopup = Popup<SuccessPopup>(popups, NotificationButtonType.Positive);
        notification.errorPopup = Popup<ErrorPopup>(popups, NotificationButtonType.Positive);
        notification.exitPopup = Popup<ExitPopup>(popups, NotificationButtonType.Positive, NotificationButtonType.Negetive);
        notification.pausePopup = Popup<PausePopup>(popups, NotificationButtonType.Positive, NotificationButtonType.Home);
        notification.newsPopup = Popup<NewsPopup>(popups, NotificationButtonType.Positive);
        notification.storeSpecialCharacterPopUp = Popup<StoreSpecialCharacterPopUp>(popups, NotificationButtonType.Positive);
        notification.storeSpecialCharacterPopUp.image = Node<Image>(notification.storeSpecialCharacterPopUp.transform, "Image");
        notification.crossPromotionNotificationPopUp = Popup<CrossPromotionNotificationPopUp>(popups, NotificationButtonType.Positive);
        notification.crossPromotionNotificationPopUp.icon = Node<Image>(notification.crossPromotionNotificationPopUp.transform, "Icon");

        var currency = notification.rubyGiftPopup = Popup<CurrencyPopup>(popups, NotificationButtonType.Positive);
        currency.bgGlowTransform = Node(currency.transform, "BgGlow").transform;
        currency.resultParticle = Node(currency.transform, "ResultParticle");

        var wheel = notification.fortuneWheelResultPopup = Popup<FortuneWheelResultPopup>(popups, NotificationButtonType.Positive);
        wheel.currencyPrizeHolder = Node(wheel.transform, "CurrencyPrizeHolder");
        wheel.characterPrizeHolder = Node(wheel.transform, "CharacterPrizeHolder");
        wheel.resultCharacterImage = Node<Image>(wheel.characterPrizeHolder.transform, "ResultCharacter");
        wheel.bgGlowTransform = Node(wheel.transform, "BgGlow").transform;
        wheel.resultParticle = Node(wheel.transform, "ResultParticle");

        var revival = notification.revivalPopup = Popup<RevivalPopup>(popups, NotificationButtonType.Positive, NotificationButtonType.Negetive);
        revival.full = Node<Image>(revival.transform, "Fill");
        revival.text = Node<Text>(revival.transform, "Counter");

        // No buttons are passed to Popup, so the two made next are the rate popup's only buttons
        // and can be kept in yesButton and noButton.
        var rate = notification.ratePopup = Popup<RatePopup>(popups);
        rate.yesButton = Button(rate.transform, NotificationButtonType.Positive);
        rate.noButton = Button(rate.transform, NotificationButtonType.Negetive);
        // Five star images, named Star1 to Star5 by the i + 1 below.
        rate.rateImages = new Image[5];
        for (int i = 0; i < rate.rateImages.Length; i++)
            rate.rateImages[i] = Node<Image>(rate.transform, "Star" + (i + 1));

        var gift = notification.giftPopup = Popup<GiftPopup>(popups, NotificationButtonType.Positive);
        gift.bgImagePreviousColor = new Color(0.5f, 0.5f, 0.5f, 1);
        gift.bgImageCurrentColor = Color.yellow;
        gift.bgImageFutureColor = Color.white;
        gift.starPreviousColor = new Color(0.5f, 0.5f, 0.5f, 1);
        gift.starActiveSprite = new Sprite { name = "StarActive" };
        gift.starDeactiveSprite = new Sprite { name = "StarDeactive" };
        // Seven boxes, Day1 to Day7, one for each value in the 1 to 7 range GlobalData gives
        // currentGiftDay.
        gift.giftBoxs = new GiftBox[7];
        for (int i = 0; i < gift.giftBoxs.Length; i++)
        {
            var box = gift.giftBoxs[i] = Node<GiftBox>(gift.transform, "Day" + (i + 1));
            box.giftTransform = box.transform;
            box.giftBoxBgImage = Node<Image>(box.transform, "Bg");
            box.giftBoxStarIcon = Node<Image>(box.transform, "StarIcon");
            box.giftBoxStarText = Node<Text>(box.transform, "StarText");
            box.giftBoxDayText = Node<Text>(box.transform, "DayText");
            box.giftDoneImage = Node<Image>(box.transform, "Done");
        }

        notification.pauseCountDownText = Node<Text>(canvas, "PauseCountDown");

        var gain = notification.currencyGainAnim = Node<CurrencyGainAnim>(canvas, "CurrencyGainAnim");
        gain.currencyAnimPanel = Node<Image>(gain.transform, "Panel");
        gain.targetTransform = Node<RectTransform>(gain.transform, "Target");
        gain.targetTransform.position = new Vector3(900, 1800, 0);
        gain.starTransforms = new RectTransform[3];
        gain.initialPositions = new Vector3[3];
        for (int i = 0; i < gain.starTransforms.Length; i++)
        {
            gain.starTransforms[i] = Node<RectTransform>(gain.transform, "Star" + (i + 1));
            gain.starTransforms[i].gameObject.AddComponent<Image>();
            // Stars start 100 units apart on y 960: x is 440, 540 and 640 for i = 0, 1 and 2,
            // while the target is at (900, 1800).
            gain.initialPositions[i] = new Vector3(440 + 100 * i, 960, 0);
        }
        gain.animDuration = 0.3f;
        gain.callInterval = 0.3f;

        var progressBar = notification.parentProgressBar = Node(canvas, "ProgressBar");
        notification.progressBarPanel = Node<Image>(progressBar.transform, "Panel");
        notification.progressBarLoading = Node<RectTransform>(progressBar.transform, "Loading");
        return prefab;
    }

    /// <summary>
    /// Builds the Menu scene under an inactive root and activates it only at the end, so every
    /// Awake sees its fields already set.
    /// </summary>
    public static void BuildMenu()
    {
        var scene = SceneRoot("Menu");
        var menu = Node<UIMenu>(scene.transform, "UIMenu");
        // Both panels start hidden; the three toggle buttons sit in the settings panel.
        menu.languagePanel = Node(menu.transform, "LanguagePanel", false);
        menu.settingsPanel = Node(menu.transform, "SettingsPanel", false);
        Button(menu.settingsPanel.transform, NotificationButtonType.Sound);
        Button(menu.settingsPanel.transform, NotificationButtonType.Music);
        Button(menu.settingsPanel.transform, NotificationButtonType.Vibration);
        var page = Node(scene.transform, "MenuPage");
        scene.SetActive(true);
        // UI.Instance is only set by UI.Awake, which never runs on the inactive prefab, so an
        // active copy of the service prefab must have woken by the time the root is activated.
        UI.Instance.currentActivePage = page;
    }

    public static void BuildGamePlay()
    {
        var scene = SceneRoot("GamePlay");
        // The score Text is a sibling of UIGamePlay, both directly under the scene root.
        Node<UIGamePlay>(scene.transform, "UIGamePlay").scoreText = Node<Text>(scene.transform, "ScoreText");
        var page = Node(scene.transform, "GamePlayPage");
        scene.SetActive(true);
        UI.Instance.currentActivePage = page;
    }

    /// <summary>
    /// A scene's objects, under one root that wakes once they are all set, as a loaded scene does.
    /// </summary>
    static GameObject SceneRoot(string name)
    {
        var scene = new GameObject();
        scene.name = name;
        scene.SetActive(false);
        // Gets the shared prefab built by Start.
        Node<ServiceInstantiator>(scene.transform, "ServiceInstantiator").servicePrefab = servicePrefab;
        Node<Camera>(scene.transform, "Main Camera");
        Node<EventSystem>(scene.transform, "EventSystem");
        return scene;
    }

    public static GameObject Node(Transform parent, string name, bool active = true)
    {
        var go = new GameObject();
        go.name = name;
        // Setting parent keeps the world position, so local position and scale are reset
        // afterwards to place the node at its parent's origin at unit scale.
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Adds T to a new active node; under an inactive root, T's Awake waits until that root is
    /// activated.
    /// </summary>
    public static T Node<T>(Transform parent, string name) where T : Component => Node(parent, name).AddComponent<T>();

    static Button Button(Transform parent, NotificationButtonType type)
    {
        // Named from the enum value, so Positive gives "PositiveButton" and Negetive
        // "NegetiveButton".
        var notificationButton = Node<NotificationButton>(parent, type + "Button");
        notificationButton.buttonType = type;
        // The Button is stored on the NotificationButton and also returned, for callers such as
        // the rate popup.
        return notificationButton.button = notificationButton.gameObject.AddComponent<Button>();
    }

    /// <summary>
    /// A popup with its title, description and buttons, hidden until Notification shows it.
    /// </summary>
    static T Popup<T>(Transform parent, params NotificationButtonType[] buttons) where T : Component
    {
        // Named after the type, as "SuccessPopup"; Program prints this name.
        var popup = Node<T>(parent, typeof(T).Name);
        // GetField without binding flags finds only public fields, so T must declare public
        // titleText and descriptionText fields; otherwise GetField gives null and SetValue throws.
        typeof(T).GetField("titleText").SetValue(popup, Node<Text>(popup.transform, "Title"));
        typeof(T).GetField("descriptionText").SetValue(popup, Node<Text>(popup.transform, "Description"));
        foreach (var type in buttons)
            Button(popup.transform, type);
        // Hidden only after its children are added.
        popup.gameObject.SetActive(false);
        return popup;
    }
}
