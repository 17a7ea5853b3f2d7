/*
 * Shows either the lock panel or the drive button for the vehicle named in the static vname,
 * refreshing when the object is enabled and half a second after each focus change. Buying checks
 * the balance, unlocks the vehicle, deducts its cost and refreshes the panel. The watch-video
 * button asks AdsManager for an unlock reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseChecr : MonoBehaviour {

    public GameObject drivebutton;
    public GameObject Lockset;

    /// <summary>
    /// Must be set before this object is enabled, since OnEnable checks it straight away.
    /// </summary>
    public static string vname;

    public Text vehiclecost;
    public Text videocount;
    public Text totalcash;


    void OnEnable()
    {
       
        CheckLock();
    }

    void OnApplicationFocus()
    {
        Invoke("CheckLock", 0.5f);
    }

    void CheckLock()
    {

        bool unlocked = GameManager.IsVUnLocked(vname);

        if (unlocked)
        {
           
            Lockset.SetActive(false);
            drivebutton.SetActive(true);
        }
        else
        {
            Lockset.SetActive(true);
            drivebutton.SetActive(false);
            // Cost, remaining videos and balance are filled in only while the vehicle is locked.
            vehiclecost.text = GameManager.GetCost(vname).ToString();
            videocount.text = GameManager.GetVideoCount(vname).ToString();
            totalcash.text = GameManager.GetAvailableCash().ToString();
        }
    }

    public void OnBuyClick()
    {
      
        if (GameManager.GetAvailableCash() >= GameManager.GetCost(vname))
        {
           
            // The vehicle is unlocked before the cost is deducted, and CheckLock then swaps in the
            // drive button.
            GameManager.UnLockVehicle(vname);
            GameManager.DeductCash(GameManager.GetCost(vname));
            CheckLock();

        }
        else
        {
            AdsManager.Instance.ShowToast("Not Enough Cash!");
        }
    }


    public void OnWatchVidClick()
    {
       
        AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
    }

   
}
