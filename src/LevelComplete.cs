/*
 * Drives the level-complete screen. Start hides the page and publishes this instance through the
 * static obj. ShowLCPage turns vehicle damage into a cash reward, adds it at once, and animates
 * the labels with two coroutines while bumping a saved completion count. Next and Retry compare
 * that count with AdsManager's share and rate levels to show a delayed popup; the popup buttons
 * and the no-popup path both end in MoveToGame, which reloads the current level. The remaining
 * buttons forward to AdsManager, FacebookHandler or Purchaser by product index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour {

    /// <summary>
    /// Holds the cash added by the most recent ShowLCPage call.
    /// </summary>
    public static int levelcash = 0;

    public Sprite[] titleimages;
    public Image titleimage;

    public GameObject LCPage;
    public GameObject nxtbtns;
    public GameObject fullboard;
    public GameObject loading;
    public GameObject storepage;
    public GameObject shoppage;


    public Text bonuscash;
    public Text damagecash;
    public Text totalcash;
    public Text availablecash;
    public Text damage;
    public Image screenshot;
    public GameObject sharepopup;
    public GameObject ratepopup;
    public Text sharetext;
    public Text ratetext;

    public Button doublereward;

    int _damagepercentage;
    int _damagecash;
    float _damagebonus;

    public Text pack1amt;
    public Text pack2amt;
    public Text pack3amt;
    public Text pack4amt;
    public Text pack5amt;

    /// <summary>
    /// Assigned in Start; the most recently started instance wins.
    /// </summary>
    public static LevelComplete obj;

    GameObject playcanvas, bgmusic;
    public static GameObject playercarsounds;

    bool _isplayed;

    public Sprite citythemeimg;
    public Sprite pandorathemeimg;



    void Start()
    {
        LCPage.SetActive(false);
        obj = this;
        playcanvas = GameObject.Find("RCCCanvas");
        bgmusic = GameObject.Find("BGMusic");
        // MoveToGame reloads the scene named here, so Retry and Next replay this level.
        Menu.loadedlevelname = Application.loadedLevelName;


    }


    /// <summary>
    /// Returns 0 when the key is missing and creates it with 0.
    /// </summary>
    public int GetLCCount()
    {
        int rcount = PlayerPrefs.GetInt("StuntUltraCOunt", 0);
        if (!PlayerPrefs.HasKey("StuntUltraCOunt"))
        {
            PlayerPrefs.SetInt("StuntUltraCOunt", 0);
        }
        return rcount;
    }

    public void SetCountInc()
    {
        int rcount = GetLCCount();
        rcount += 1;
        PlayerPrefs.SetInt("StuntUltraCOunt", rcount);
    }


    public void SetScreenShot(Sprite spr)
    {
        screenshot.sprite = spr;
    }

    public void OnHomeClick()
    {
        ResetVars();

        RVehicleStarter.obj.mobilecontrols.SetActive(false);
        loading.SetActive(true);
        SceneManager.LoadScene("Menu");
    }

    public void OnShareClickOnPopup()
    {

        FacebookHandler.Instance.Share();
        RateNShareCLose();

    }

    public void OnRateClickOnPopup()
    {
        AdsManager.Instance.RateGame();
        RateNShareCLose();

    }

    public void RateNShareCLose()
    {
        ratepopup.SetActive(false);
        sharepopup.SetActive(false);
        MoveToGame();

    }



    public void ShowSharePopup()
    {
        sharetext.text = AdsManager.Instance.shareMessage;
        sharepopup.SetActive(true);
    }

    public void ShowRatePoup()
    {
        ratetext.text = AdsManager.Instance.rateMessage;
        ratepopup.SetActive(true);
    }

    public void ShowLCPage()
    {
        // Cleared so that OnApplicationFocus re-enables the double-reward button until Reward2X is
        // pressed.
        _isplayed = false;
        LCPage.SetActive(true);
        RVehicleStarter.obj.mobilecontrols.SetActive(false);

        if (AdsManager.Instance)
        {
              AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);
        }

        // The buttons start at zero width, and ShowLCButtons grows them back after about 2
        // seconds.
        nxtbtns.transform.localScale = new Vector3(0, 1, 1);

        iTween.ScaleFrom(fullboard, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeOutBounce));

        titleimage.sprite = titleimages[Random.Range(0, titleimages.Length)];

        // Example: 4.56 damage points gives 45 percent, so damage cash is 450. The int
        // Random.Range(1, 4) returns 1 to 3, so the bonus is 45, 90 or 135.
        _damagepercentage = (int) (RCC_CarControllerV3.VehicleDamagePoints * 10);

        // Values above 100 become 99; exactly 100 is kept.
        if (_damagepercentage > 100)
            _damagepercentage = 99;
        
        _damagecash = _damagepercentage * 10;

        _damagebonus = _damagepercentage * Random.Range(1, 4);
        


        int totalcashtoadd = _damagecash + (int) _damagebonus;

        // Cash is credited immediately; the labels below only animate toward the result.
        GameManager.AddCash(totalcashtoadd);
        levelcash = totalcashtoadd;

        damage.text = "00%";
        damagecash.text = "00";
        bonuscash.text = "00";
        totalcash.text = "00";

        // A second random pick, and this is the sprite that stays shown.
        titleimage.sprite = titleimages[Random.Range(0, titleimages.Length)];


        // Both coroutines run side by side. AssignDamage waits 1 s and then ticks 0.01 s per
        // percent, while ShowLCButtons reveals one label every 0.5 s.
        StartCoroutine("AssignDamage");
        StartCoroutine("ShowLCButtons");
        UpdateCash();
        bgmusic.SetActive(false);

        if (playercarsounds)
            playercarsounds.SetActive(false);

        SetCountInc();
        // Only the "URGame" scene gets the city image; every other scene gets the pandora image.
        if (Application.loadedLevelName == "URGame")
        {
            SetScreenShot(citythemeimg);
        }
        else
        {
            SetScreenShot(pandorathemeimg);
        }
    }


    /// <summary>
    /// Runs on both focus gain and focus loss. The cash label is refreshed half a second later so
    /// that rewards granted while away show up.
    /// </summary>
    void OnApplicationFocus()
    {
        if (_isplayed)
        {
            doublereward.interactable = false;
        }
        else
        {
            doublereward.interactable = true;
        }
        Invoke("UpdateCash", 0.5f);

    }
    public void UpdateCash()
    {
        availablecash.text = GameManager.GetAvailableCash().ToString();

    }


    IEnumerator AssignDamage()
    {
        yield return new WaitForSeconds(1);
        // The bound is inclusive, so the label counts from 0 up to the percentage itself.
        for (int i = 0; i <= _damagepercentage; i++)
        {

            yield return new WaitForSeconds(0.01f);
            damage.text = string.Format("{0:00}", i) + "%";
        }
    }

    IEnumerator ShowLCButtons()
    {
        yield return new WaitForSeconds(0.5f);
        // "{0:00}" pads to at least two digits, so 5 shows as "05".
        damagecash.text = string.Format("{0:00}", _damagecash);
        yield return new WaitForSeconds(0.5f);
        bonuscash.text = string.Format("{0:00}", _damagebonus);
        yield return new WaitForSeconds(0.5f);
        // Shows the whole balance, not just levelcash.
        totalcash.text = GameManager.GetAvailableCash().ToString();
        yield return new WaitForSeconds(0.5f);
        iTween.ScaleTo(nxtbtns, iTween.Hash("x", 1, "time", 0.5f, "easeType", iTween.EaseType.easeOutBounce));
    }


    void ResetVars()
    {
        EnterStartStunts.startedstunts = false;


    }

    /// <summary>
    /// rateLevels is indexed with the same i as shareLevels, so it needs at least as many entries.
    /// At each index the share check wins. The popup appears after 3 s and its buttons lead to
    /// MoveToGame; with no popup due, the level reloads at once.
    /// </summary>
    public void OnNextClick()
    {
        int gamecount = GetLCCount();
        bool needtowait = false;
        if (AdsManager.Instance)
        {
            for (int i = 0; i < AdsManager.Instance.shareLevels.Count; i++)
            {
                if (AdsManager.Instance.shareLevels[i] == gamecount)
                {

                    Invoke("ShowSharePopup", 3);
                    needtowait = true;
                    break;
                }
                else if (AdsManager.Instance.rateLevels[i] == gamecount && !AdsManager.Instance.IsRated)
                {
                    Invoke("ShowRatePoup", 3);
                    needtowait = true;
                    break;
                }
            }
        }

            if (!needtowait)
            {
                MoveToGame();
            }
        
       
    }

    /// <summary>
    /// Same logic as OnNextClick, but the popup delay is 0.5 s.
    /// </summary>
    public void OnRetryClick()
    {


        int gamecount = GetLCCount();
        bool needtowait = false;
        if (AdsManager.Instance)
        {
            for (int i = 0; i < AdsManager.Instance.shareLevels.Count; i++)
            {
                if (AdsManager.Instance.shareLevels[i] == gamecount)
                {

                    Invoke("ShowSharePopup", 0.5f);
                    needtowait = true;
                    break;
                }
                else if (AdsManager.Instance.rateLevels[i] == gamecount && !AdsManager.Instance.IsRated)
                {
                    Invoke("ShowRatePoup", 0.5f);
                    needtowait = true;
                    break;
                }
            }
        }

        if (!needtowait)
        {
            MoveToGame();
        }
    }


    /// <summary>
    /// Clears the replay and stunt flags before reloading the level stored by Start.
    /// </summary>
    void MoveToGame()
    {
        GameManager.replay = false;
        ResetVars();

        SceneManager.LoadScene(Menu.loadedlevelname);
    }

    public void ShowMoreGames()
    {
        AdsManager.Instance.ShowMoreGames();
    }


    public void Reward2X()
    {

        AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
        // Set as soon as the video is requested, so OnApplicationFocus disables the button from
        // then on.
        _isplayed = true;
    }

    public void FreeCashClick()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);

    }

    public void OnShareClick()
    {
        FacebookHandler.Instance.Share();
    }

    public void OnCashClick()
    {



        ShowShopPage();
    }

    public void OnStoreClose()
    {
        storepage.SetActive(false);
        CloseShopPage();
    }

    public void NoAdsClick()
    {
        // Purchaser product indices 0 to 6 map to no-ads, unlock-all and packs 1 to 5.
        Purchaser.Instance.BuyProductID(0);
    }

    public void Onunlockallclick()
    {
        Purchaser.Instance.BuyProductID(1);
    }

    public void BuyPack1()
    {
        Purchaser.Instance.BuyProductID(2);
    }

    public void BuyPack2()
    {
        Purchaser.Instance.BuyProductID(3);
    }

    public void BuyPack3()
    {
        Purchaser.Instance.BuyProductID(4);
    }

    public void BuyPack4()
    {
        Purchaser.Instance.BuyProductID(5);
    }

    public void BuyPack5()
    {
        Purchaser.Instance.BuyProductID(6);
    }



    public void CloseShopPage()
    {
        shoppage.SetActive(false);
    }

    public void ShowShopPage()
    {

        // Price strings are read from PlayerPrefs under each product id, with "BUY" shown when
        // none is stored.
        pack1amt.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[2].id, "BUY");
        pack2amt.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[3].id, "BUY");
        pack3amt.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[4].id, "BUY");
        pack4amt.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[5].id, "BUY");
        pack5amt.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[6].id, "BUY");

        shoppage.SetActive(true);
    }


    public void OnTweeterShareClick ()
    {
    }
    public void OnWhatsappShareClick()
    {
    }

}
