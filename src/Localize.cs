using System.Text;
using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;
using System.Reflection;
using ArabicSupport;

public class Localize : MonoBehaviour
{
    public static Localize Instance;

    public static string currentLanguage = Languages.English.ToString();//By default set to English on first run
    private static List<string> availableLanguages = new List<string>();
    private static List<string[]> keyValuePair = new List<string[]>();//Default file 
    private static Dictionary<string, string> currentLanguageKeyPair = new Dictionary<string, string> ();//For use access key-value later

    private const string KEY_CURRENT_LANGUAGE = "key_current_language";
    
    private bool isLanguageSaved;

    private void Awake()
    {
        //Singleton
        if (Instance == null)
        {
            Instance = this;

            //Init available languages strings and target language
            InitAvailableLanguages();

            //Check already have a language in playerprefs and set to target language
            if (!isLanguageSaved)
            {
                isLanguageSaved = true;

                //Check cache and find corresponding language, otherwise use the system lanugage
                currentLanguage = PlayerPrefs.GetString(KEY_CURRENT_LANGUAGE) == string.Empty ? GetAvailableLanguage() : PlayerPrefs.GetString(KEY_CURRENT_LANGUAGE);

                //Load data for current language
                ChangeLanguage(currentLanguage);
            }
        }
    }

    private string GetAvailableLanguage()
    {
        // Compares the SystemLanguage enum name, so a listed name must match that spelling to be
        // picked.
        return availableLanguages.Contains(Application.systemLanguage.ToString()) ? Application.systemLanguage.ToString() : Languages.English.ToString();
    }

    /// <summary>
    /// The list is static and only added to, so calling this again adds duplicate entries.
    /// </summary>
    private static void InitAvailableLanguages()
    {
        availableLanguages.Add(Languages.English.ToString());
        availableLanguages.Add(Languages.Chinese.ToString());
        availableLanguages.Add(Languages.Portuguese.ToString());
        availableLanguages.Add(Languages.Indonesian.ToString());
        availableLanguages.Add(Languages.Korean.ToString());
        availableLanguages.Add(Languages.Italian.ToString());
        availableLanguages.Add(Languages.Dutch.ToString());
        availableLanguages.Add(Languages.German.ToString());
        availableLanguages.Add(Languages.Japanese.ToString());
        availableLanguages.Add(Languages.Spanish.ToString());
        availableLanguages.Add(Languages.Swedish.ToString());
        availableLanguages.Add(Languages.Russian.ToString());
        availableLanguages.Add(Languages.Hebrew.ToString());
        availableLanguages.Add(Languages.Turkish.ToString());
        availableLanguages.Add(Languages.Vietnamese.ToString());
        availableLanguages.Add(Languages.Arabic.ToString());
        availableLanguages.Add(Languages.Romanian.ToString());
        availableLanguages.Add(Languages.Polish.ToString());
        availableLanguages.Add(Languages.Greek.ToString());
        availableLanguages.Add(Languages.French.ToString());
        availableLanguages.Add(Languages.Czech.ToString());
        availableLanguages.Add(Languages.Danish.ToString());
        availableLanguages.Add(Languages.Finnish.ToString());
        availableLanguages.Add(Languages.Filipino.ToString());
        availableLanguages.Add(Languages.Malay.ToString());
        availableLanguages.Add(Languages.Norwegian.ToString());
        availableLanguages.Add(Languages.Thai.ToString());
    }

    private static void SaveDefaultLanguage()
    {
        string[] temp;

        //Loop all field name and value and store key-value pair to mark down csv
        foreach (System.Reflection.FieldInfo field in typeof(Messages).GetFields())
        {
            temp = new string[2];
            temp[0] = field.Name;
            temp[1] = field.GetValue(null).ToString();

            keyValuePair.Add(temp);
        }

        string[][] output = new string[keyValuePair.Count][];

        for (int i = 0; i < output.Length; i++)
        {
            output[i] = keyValuePair[i];
        }

        int length = output.GetLength(0);
        string delimiter = ",";

        StringBuilder sb = new StringBuilder();

        for (int i = 0; i < length; i++)
        {
            sb.AppendLine(string.Join(delimiter, output[i]));
        }

        string filePath = GetPath();

        // Written under the persistent data path, while ChangeLanguage reads from Resources, so
        // this file is not what is loaded.
        StreamWriter outStream = System.IO.File.CreateText(filePath);
        outStream.WriteLine(sb);
        outStream.Close();

        //Make fields to be up-to-date
        ChangeLanguage(currentLanguage);
    }

    public static void ChangeLanguage(string languageKey)
    {
        //Clear corresponding dictionary for make it up-to-date with new value
        currentLanguageKeyPair.Clear ();

        currentLanguage = languageKey;

        //Load current language file from filepath and pass into current key-value pair
        string[] lines = new string[GetAllText().Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries).Length];

        for (int i = 0; i < lines.Length; i++)
        {
            lines[i] = GetAllText().Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries)[i];
        }

        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i];
            // Split at the first comma only, so values may contain commas; a line with no comma
            // leaves one element and is caught below.
            string[] keyValue = line.Split(new[] { ',' }, 2);

            try
            {
                // A duplicate key throws ArgumentException, which this catch does not handle.
                currentLanguageKeyPair.Add(keyValue[0], keyValue[1]);
            }
            catch (IndexOutOfRangeException e)
            {
                Console.Write(e);
            }
        }

        // Saved only once its file has loaded, so a language that fails to load is not kept for the
        // next start.
        PlayerPrefs.SetString(KEY_CURRENT_LANGUAGE, currentLanguage);

        // Raised only after the table is filled, so listeners read the new texts.
        GameEvents.OnLanguageChanged();
    }

    //Be used to access the variableName itself and use it as key
    public static string GetTextWithVariableKey(string key)
    {
		// key is the text of a Messages field, such as Messages.exit; a text that no field holds,
		// or a name the language file lacks, throws.
		var variableKey = GetVariablesName(key);

		return currentLanguageKeyPair[variableKey];
    }

    //Be used to retrieve value for target key
    public static string GetTextValue(string key)
    {
		// A missing key gives an empty string instead of throwing.
		string valueByKey = currentLanguageKeyPair.ContainsKey(key) ? currentLanguageKeyPair[key] : string.Empty;

        // Hebrew also goes through ArabicFixer so right-to-left text is reshaped; all other
        // languages are returned unchanged.
        if (currentLanguage == Languages.Arabic.ToString() || currentLanguage == Languages.Hebrew.ToString())
        {
            //Arabic language fixing
            valueByKey = ArabicFixer.Fix(valueByKey);
        }

        return valueByKey;
    }

    //Be used to retrieve target variable name
    public static string GetVariablesName(string variable)
    {
		// The name of the Messages field whose text is the value passed: Messages.exit gives "exit".
		foreach (FieldInfo field in typeof(Messages).GetFields())
		{
			if ((string)field.GetValue(null) == variable)
				return field.Name;
		}

        return null;
    }

    //Be used to get name of target variable/field/property
    public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
    {
        MemberExpression expressionBody = (MemberExpression)memberExpression.Body;

        return expressionBody.Member.Name;
    }

    //Load all text data from resources folder
    private static string GetAllText()
    {
        // The cast fails if no TextAsset exists under Languages for currentLanguage, so every
        // listed language needs a file there.
        return ((TextAsset)Resources.Load("Languages/" + currentLanguage)).text;
    }

    //Generate path to save file at persistent data path
    private static string GetPath()
    {
        return Path.Combine(Application.persistentDataPath, currentLanguage + ".csv");
    }
}
