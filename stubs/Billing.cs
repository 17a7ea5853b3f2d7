// Stand-in for the app store's billing service: every purchase is unpaid and no price is known,
// unless a test's own call sets paid or a price. Nothing in the game or the host sets them.
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
    public static bool paid;
    public static Dictionary<string, string> prices = new Dictionary<string, string>();

    /// <summary>The store's price of a product, or null while it reports none.</summary>
    public static string GetPrice(string productId)
    {
        string price;
        return prices.TryGetValue(productId, out price) ? price : null;
    }

    public static bool Purchase(string productId)
    {
        Debug.Log("Billing: " + productId + (paid ? " paid" : " not paid"));
        return paid;
    }
}
