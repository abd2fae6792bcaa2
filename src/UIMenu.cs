/*
 * The first UIMenu to wake becomes Instance; each Close method hides one panel and clears the
 * matching static open flag, which outlives the menu object.
 */
using UnityEngine;

public class UIMenu : MonoBehaviour
{
    public static UIMenu Instance;
    public static bool isLanguagePanelOpen;
    public static bool isSettingsPanelOpen;

    public GameObject languagePanel;
    public GameObject settingsPanel;

    private void Awake()
    {
        if (Instance == null)
            Instance = this;
    }

    public void CloseLanguage()
    {
        languagePanel.SetActive(false);
        isLanguagePanelOpen = false;
    }

    public void CloseSettings()
    {
        settingsPanel.SetActive(false);
        isSettingsPanelOpen = false;
    }
}
