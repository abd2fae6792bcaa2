/// <summary>
/// Serializable holder for one currency identifier string.
/// </summary>
[System.Serializable]
public class VirtualCurrency
{
    public string id;
}
