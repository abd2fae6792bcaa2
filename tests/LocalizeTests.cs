/*
 * Tests which language Localize picks at start and what a language change does: it loads the
 * texts, saves the choice under key_current_language and then raises GameEvents.OnLanguageChanged.
 * Also covers right-to-left display text and the lookup of Messages fields. Localize's state is
 * static and shared across tests, so every test that changes language changes back to English at
 * the end.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class LocalizeTests
{
    /// <summary>
    /// PlayerPrefs key that the tests write to set up a start and read to check what was saved.
    /// </summary>
    const string SavedLanguageKey = "key_current_language";

    public LocalizeTests() => Game.Start();

    /// <summary>Localize starts again, as at the next start of the game, with what is saved.</summary>
    static void Restart()
    {
        var instance = Localize.Instance;
        // Instance is cleared before AddComponent so the new component starts as the first one
        // would. The original instance is restored afterwards and the temporary holder destroyed.
        Localize.Instance = null;
        var holder = new GameObject();
        holder.AddComponent<Localize>();
        UnityEngine.Object.Destroy(holder);
        Localize.Instance = instance;
    }

    [Fact]
    public void ASavedLanguageDrivesTheStart()
    {
        // A saved German choice decides the language at start, and texts then come from German.
        PlayerPrefs.SetString(SavedLanguageKey, "German");
        Restart();
        Assert.Equal("German", Localize.currentLanguage);
        Assert.Equal("Beenden", Localize.GetTextValue("exit"));
        Localize.ChangeLanguage("English");
    }

    [Fact]
    public void WithNothingSavedTheDeviceLanguageIsPickedWhenListedElseEnglish()
    {
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            // An empty saved value counts as nothing saved. A French UI culture picks French;
            // Swahili is not a listed language, so English is used.
            PlayerPrefs.SetString(SavedLanguageKey, "");
            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            Restart();
            Assert.Equal("Quitter", Localize.GetTextValue("exit"));

            PlayerPrefs.SetString(SavedLanguageKey, "");
            CultureInfo.CurrentUICulture = new CultureInfo("sw-KE");
            Restart();
            Assert.Equal("English", Localize.currentLanguage);
            Assert.Equal("Exit", Localize.GetTextValue("exit"));
        }
        finally
        {
            // Restoring both the culture and the language in finally keeps a failed assert from
            // leaving either changed.
            CultureInfo.CurrentUICulture = culture;
            Localize.ChangeLanguage("English");
        }
    }

    [Fact]
    public void ChangingLanguageLoadsItsTextsSavesItThenTellsListeners()
    {
        string heard = null;
        // The listener reads a text while the event fires, which shows the new texts are loaded
        // before listeners are told.
        Action listener = () => heard = Localize.GetTextValue("today");
        GameEvents.OnLanguageChanged += listener;
        Localize.ChangeLanguage("Spanish");
        GameEvents.OnLanguageChanged -= listener;
        Assert.Equal("hoy", heard);
        Assert.Equal("Spanish", PlayerPrefs.GetString(SavedLanguageKey));
        // An unknown key gives an empty string.
        Assert.Equal("", Localize.GetTextValue("no_such_key"));

        // Every Languages value must load and have a non-empty resume_game.
        foreach (var language in Enum.GetNames<Languages>())
        {
            Localize.ChangeLanguage(language);
            Assert.NotEmpty(Localize.GetTextValue("resume_game"));
        }
        Localize.ChangeLanguage("English");
    }

    [Fact]
    public void AnUnknownLanguageThrowsAndIsNotSaved()
    {
        Localize.ChangeLanguage("English");
        // An unknown name throws, and the saved key still reads English.
        Assert.ThrowsAny<Exception>(() => Localize.ChangeLanguage("Klingon"));
        Assert.Equal("English", PlayerPrefs.GetString(SavedLanguageKey));
        Localize.ChangeLanguage("English");
    }

    [Fact]
    public void ArabicIsJoinedAndHebrewReversedForDisplay()
    {
        Localize.ChangeLanguage("Arabic");
        // alef, lam, yeh, waw, meem, then the day: isolated, initial, medial, final, isolated.
        Assert.Equal("3 \uFEE1\uFEEE\uFEF4\uFEDF\uFE8D", Localize.GetTextValue("day_3"));
        Localize.ChangeLanguage("Hebrew");
        // The Hebrew expectation is written in reversed character order, with the number first.
        Assert.Equal("1 םוי", Localize.GetTextValue("day_1"));
        Localize.ChangeLanguage("English");
    }

    [Fact]
    public void MessagesFieldsAreFoundByNameAndByText()
    {
        Localize.ChangeLanguage("German");
        // GetMemberName reads the field name from a lambda. GetVariablesName finds the Messages
        // field from its value, and GetTextWithVariableKey looks that name up in the current
        // language, here German.
        Assert.Equal("quit_the_game", Localize.GetMemberName(() => Messages.quit_the_game));
        Assert.Equal("exit", Localize.GetVariablesName(Messages.exit));
        Assert.Equal("Beenden", Localize.GetTextWithVariableKey(Messages.exit));
        Localize.ChangeLanguage("English");
    }
}
