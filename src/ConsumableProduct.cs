/// <summary>
/// Serializable record holding a product id, an integer balance and a currency id.
/// </summary>
[System.Serializable]
public class ConsumableProduct
{
    public string id;
    public int balance;
    public string virtualCurrencyID;
}
