using UnityEngine;
using System.Collections.Generic;

public enum ReachedPage { Menu, LevelComplete }

public enum RewardType { DoubleReward, Coins, Unlock }

[System.Serializable]
public class ProductInfo
{
    public string id;
}

/// <summary>
/// Interstitials, rewarded videos, the share and rate prompts and the store pages.
/// </summary>
public class AdsManager : MonoBehaviour {

    public static AdsManager Instance;

    /// <summary>
    /// Set to 1 by Purchaser once no-ads is bought.
    /// </summary>
    public const string NoAdsKey = "NoAdsPurchased";

    /// <summary>
    /// 0 is no-ads, 1 is unlock-all, and 2 to 6 are the cash packs; Purchaser buys by index.
    /// </summary>
    public ProductInfo[] productIds = new ProductInfo[]
    {
        new ProductInfo { id = "noads" }, new ProductInfo { id = "unlockall" },
        new ProductInfo { id = "cashpack1" }, new ProductInfo { id = "cashpack2" }, new ProductInfo { id = "cashpack3" },
        new ProductInfo { id = "cashpack4" }, new ProductInfo { id = "cashpack5" }
    };

    /// <summary>
    /// Level-complete counts that prompt a share or a rating; rateLevels is at least as long.
    /// </summary>
    public List<int> shareLevels = new List<int> { 3, 8, 15 };
    public List<int> rateLevels = new List<int> { 5, 10, 20 };

    public string shareMessage = "I just pulled off a crazy ramp stunt. Can you beat my damage score?";
    public string rateMessage = "Enjoying the stunts? Please rate us!";
    public float levelCompleteAdDelay = 1.5f;
    public int freeCash = 500;
    public string gameStoreUrl = "market://details?id=com.example.stuntgame";
    public string moreGamesUrl = "market://search?q=pub:Example";

    ReachedPage _reachedpage;

    void Awake()
    {
        Instance = this;
    }

    public bool IsRated
    {
        get { return PlayerPrefs.GetInt("GameRated", 0) == 1; }
    }

    public void RateGame()
    {
        PlayerPrefs.SetInt("GameRated", 1);
        Application.OpenURL(gameStoreUrl);
    }

    public void ShowMoreGames()
    {
        Application.OpenURL(moreGamesUrl);
    }

    public void SetStatusWithDelay(ReachedPage page, float delay)
    {
        _reachedpage = page;
        Invoke("ShowInterstitial", delay);
    }

    void ShowInterstitial()
    {
        // Buying no-ads (Purchaser, product 0) stops every interstitial.
        if (PlayerPrefs.GetInt(NoAdsKey, 0) == 1)
            return;

        print("Interstitial at " + _reachedpage);
        AdNetwork.ShowInterstitial();
    }

    public void ShowRewardedVideo(RewardType type)
    {
        AdNetwork.ShowRewardedVideo(() => GiveReward(type));
    }

    void GiveReward(RewardType type)
    {
        if (type == RewardType.DoubleReward)
        {
            GameManager.AddCash(LevelComplete.levelcash);
        }
        else if (type == RewardType.Coins)
        {
            GameManager.AddCash(freeCash);
        }
        else
        {
            GameManager.DecVideoCount(PurchaseChecr.vname);
        }
    }

    public void ShowToast(string message)
    {
        print("Toast: " + message);
    }

}
