/*
 * Static helpers keep vehicle locks, cash and per-vehicle video counts in PlayerPrefs.
 * DefinedNames, LockCosts and VideoUnlocks are parallel arrays: index i of each describes the same
 * vehicle. A vehicle counts as unlocked if its name is in the saved lock array, if it sits at
 * index 0, 10 or 17, or if its remaining video count is zero or less. Video counts are seeded from
 * VideoUnlocks on first use and only the saved copy changes after that.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public static string SelectedVehicle = string.Empty;


   public static bool replay = false;

    /// <summary>
    /// Each of the three arrays has 50 entries, and position is the only link between them.
    /// </summary>
    static string[] DefinedNames = new string[]
    {
        "C1", "C2", "C3", "C4", "C5", "C6", "C7", "C8", "C9", "C10", "C11", "C12", "C13", "C14", "C15", "C16", "C17", "C18", "C19","C20",
        "C21", "C22", "C23", "C24","C25","C26","C27","C28","C29",
        "C30","C31","","","","","","","","","",
        "","","","","","","","","",""
    };

    static int[] LockCosts = new int[]
    {       
        0,500,1000,2500,5000,10000,15000,20000,25000,30000,
        45000,50000,55000,60000,65000,70000,75000,80000,85000,90000,
        100000,105000,110000,115000,120000,125000,130000,135000,140000,145000,
        150000,500,1000,12000,15000,15000,15000,15000,15000,15000,
        0,500,1000,12000,15000,15000,15000,15000,15000,15000

    };

    static int[] VideoUnlocks = new int[]
    {
        0,3,5,7,11,13,15,17,19,21,
        23,25,27,29,31,33,35,37,39,41,
        43,45,47,49,51,53,55,57,59,61,
        63,65,20,25,30,40,50,50,50,50,
        0,10,20,25,30,40,50,50,50,50,
    };

    /// <summary>
    /// Linear search that returns -1 when no name matches. For example, "C3" is at index 2, so its
    /// cost is 1000.
    /// </summary>
    public static int GetCost(string vname)
    {
        

        int cost = -1;
        for (int i = 0; i < DefinedNames.Length; i++)
        {
            if (vname == DefinedNames[i])
            {
                cost = LockCosts[i];
                break;
            }
        }

        return cost;
    }

    /// <summary>
    /// The saved array is seeded only when the key is missing, so later edits to VideoUnlocks do
    /// not reach existing saves. Unknown names return 0.
    /// </summary>
    public static int GetVideoCount(string vname)
    {
        int count = 0;

        if (!PlayerPrefs.HasKey("VideoUnlockers"))
        {
       
            PlayerPrefsX.SetIntArray("VideoUnlockers", VideoUnlocks);
        }
        int[] vidlocks = PlayerPrefsX.GetIntArray("VideoUnlockers");

        for (int i = 0; i < DefinedNames.Length; i++)
        {
            if (vname == DefinedNames[i])
            {
                count = vidlocks[i];
                break;
            }
        }

        return count;

    }

    /// <summary>
    /// Decrements by one with no lower bound and writes the whole array back. Once a count reaches
    /// 0, IsVUnLocked treats the vehicle as unlocked.
    /// </summary>
    public static void DecVideoCount(string vname)
    {
        if (!PlayerPrefs.HasKey("VideoUnlockers"))
        {

            PlayerPrefsX.SetIntArray("VideoUnlockers", VideoUnlocks);
        }
        int[] vidlocks = PlayerPrefsX.GetIntArray("VideoUnlockers");

        for (int i = 0; i < DefinedNames.Length; i++)
        {
            if (vname == DefinedNames[i])
            {
                vidlocks[i] -= 1;
                break;
            }
        }
        PlayerPrefsX.SetIntArray("VideoUnlockers", vidlocks);

    }

    public static void UnlockAllVehicles()
    {
        for (int j = 0; j < DefinedNames.Length; j++)
        {
            UnLockVehicle(DefinedNames[j]);
        }
    }

    public static int GetAvailableCash()
    {
        return PlayerPrefs.GetInt("UltraRampAvailCash", 0);
    }

    public static void AddCash(int csh)
    {
        int availcash = GetAvailableCash();

        availcash += csh;

        PlayerPrefs.SetInt("UltraRampAvailCash", availcash);


    }

    /// <summary>
    /// If the balance is below the amount, nothing is deducted and the unchanged balance is written
    /// back. For example, a balance of 300 with an amount of 500 stays at 300.
    /// </summary>
    public static void DeductCash(int amount)
    {
        int availcash = GetAvailableCash();

        if (availcash >= amount)
        {
            availcash -= amount;
        }

        PlayerPrefs.SetInt("UltraRampAvailCash", availcash);


    }


    public static string[] GetVlocks()
    {



        // UnLockVehicle fills the first empty-string entry of this array with a vehicle name.
        string[] vehicles = PlayerPrefsX.GetStringArray("UltraRamVLocks", System.String.Empty, 50);
        return vehicles;
    }


    public static bool IsVUnLocked(string vname)
    {
        string[] vehicles = GetVlocks();


        bool found = false;
        for (int i = 0; i < vehicles.Length; i++)
        {


            if (vname == vehicles[i])
            {

                found = true;
                break;
            }

        }

        // Indices 0, 10 and 17 are "C1", "C11" and "C18", which are always unlocked. The
        // video-count check unlocks any vehicle whose remaining count has reached zero or below.
        if (vname == DefinedNames[0] || vname == DefinedNames[17] || vname == DefinedNames[10] || GetVideoCount(vname) <= 0)
        {
            found = true;
        }
        return found;
    }

    /// <summary>
    /// The name is stored only if the vehicle is not already unlocked and an empty slot exists. The
    /// array is saved back in every case.
    /// </summary>
    public static void UnLockVehicle(string vehiclename)
    {
        bool IsUnlocked = IsVUnLocked(vehiclename);


        string[] vehicles = GetVlocks();

        if (!IsUnlocked)
        {
            for (int i = 0; i < vehicles.Length; i++)
            {
                if (vehicles[i] == System.String.Empty)
                {
                    vehicles[i] = vehiclename;
                    print("Successfully saved.");
                    break;
                }


            }
        }
        PlayerPrefsX.SetStringArray("UltraRamVLocks", vehicles);
    }

}
