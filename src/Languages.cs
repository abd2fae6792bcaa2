/// <summary>
/// Names must match the language files under Resources/Languages and, for the device language to
/// be picked, Unity's SystemLanguage names.
/// </summary>
public enum Languages
{
    English,
    Chinese,
    Portuguese,
    Indonesian,
    Korean,
    Italian,
    Dutch,
    German,
    Japanese,
    Spanish,
    Swedish,
    Russian,
    Hebrew,
    Turkish,
    Vietnamese,
    Arabic,
    Romanian,
    Polish,
    Greek,
    French,
    Czech,
    Danish,
    Finnish,
    Filipino,
    Malay,
    Norwegian,
    Thai
}
