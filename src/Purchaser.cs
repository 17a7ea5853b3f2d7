using UnityEngine;

/// <summary>
/// Buys AdsManager's products from the store and grants them once paid.
/// </summary>
public class Purchaser : MonoBehaviour {

    public static Purchaser Instance;

    /// <summary>
    /// The cash of packs 1 to 5, products 2 to 6.
    /// </summary>
    public int[] packCash = new int[] { 5000, 15000, 40000, 100000, 250000 };

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Caches each price the store reports under the product's id, where the store pages read it.
    /// </summary>
    void Start()
    {
        foreach (ProductInfo product in AdsManager.Instance.productIds)
        {
            string price = Billing.GetPrice(product.id);
            if (price != null)
                PlayerPrefs.SetString(product.id, price);
        }
    }

    public void BuyProductID(int index)
    {
        if (!Billing.Purchase(AdsManager.Instance.productIds[index].id))
        {
            AdsManager.Instance.ShowToast("Purchase failed!");
            return;
        }

        if (index == 0)
        {
            PlayerPrefs.SetInt(AdsManager.NoAdsKey, 1);
        }
        else if (index == 1)
        {
            GameManager.UnlockAllVehicles();
        }
        else
        {
            GameManager.AddCash(packCash[index - 2]);
        }
    }

}
