/*
 * Plays the game through text commands and checks what the player would see. The constructor first
 * clears PlayerPrefs and the game's static fields, then points the console at an in-memory log,
 * then builds the first scene with Host.Start. Do passes commands to Host.Run and returns only the
 * console text they added, so assertions can look for lines such as "Ad:", "Toast:" or "Open
 * URL:". Only "wait" commands let time pass, and Find and Shown read the stub's object list
 * directly. Dispose puts the real console back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, played through the example host's scenes, messages and frame clock, then the
/// rules the jobs rest on.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Holds everything written to the console during one test, and Do takes slices of it.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    /// <summary>
    /// Saved so Dispose can put it back, because Console.SetOut changes the console for the whole
    /// process.
    /// </summary>
    readonly TextWriter console = Console.Out;

    public GameTests()
    {
        // xUnit builds a new GameTests for each test, but static fields and the stub's in-memory
        // PlayerPrefs last for the whole process, so each one is reset here before the scene is
        // built.
        PlayerPrefs.DeleteAll();
        Billing.paid = false;
        Billing.prices.Clear();
        RCC_Settings.Instance.autoReset = true;
        RCC_CarControllerV3.VehicleDamagePoints = 0;
        EnterStartStunts.startedstunts = false;
        LevelComplete.levelcash = 0;
        PurchaseChecr.vname = null;
        Menu.loadedlevelname = null;
        GameManager.replay = false;
        // Redirected before Host.Start so that whatever the first scene's Awake and Start print
        // also goes into the log.
        Console.SetOut(log);
        // Some tests call Host.Start again without these resets, so anything it keeps, such as
        // PlayerPrefs, carries over into the rebuilt scene.
        Host.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>Runs the player's commands and returns what they logged.</summary>
    string Do(params string[] commands)
    {
        // Marks where the log ends now, so the returned string holds only the new output: with 120
        // characters already logged, Substring(120) gives just what these commands printed.
        int from = log.ToString().Length;
        foreach (string command in commands) Host.Run(command);
        return log.ToString().Substring(from);
    }

    /// <summary>
    /// Looks in Engine.objects itself, so it finds inactive objects that GameObject.Find would
    /// skip. First throws if no object has the name.
    /// </summary>
    static GameObject Find(string name) { return Engine.objects.First(g => g.name == name); }
    /// <summary>
    /// Checks activeInHierarchy, so an object counts as hidden when any parent is inactive.
    /// </summary>
    static bool Shown(string name) { return Find(name).activeInHierarchy; }
    /// <summary>
    /// The stub searches only active objects, so this gives null when the script's object is
    /// hidden.
    /// </summary>
    static T Script<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    static int Cash { get { return GameManager.GetAvailableCash(); } }

    [Fact]
    public void OpenMenu()
    {
        Menu menu = Script<Menu>();
        Assert.Equal("SOUND-ON", menu.audiotxt.text);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("mpage"));
        Assert.False(Shown("setpage") || Shown("storepage") || Shown("loading"));
        // At 2.2 s no ad has appeared yet and the title is partway through its scaling.
        Assert.DoesNotContain("Ad:", Do("wait 2.2"));
        Assert.InRange(menu.title.transform.localScale.x, 0.1f, 0.9f);
        // A further 1.3 s brings the total to 3.5 s, and by then the interstitial has shown and
        // the title is at full scale.
        Assert.Contains("Ad: interstitial", Do("wait 1.3"));
        Assert.Equal(1, menu.title.transform.localScale.x);
        // 3.5 s at 60 frames per second is 210 frames, and at 0.05 degrees per frame that makes
        // 10.5 degrees. Both sides are rounded to one decimal place before they are compared.
        Assert.Equal(3.5 * 60 * 0.05, menu.cam.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void SoundToggle()
    {
        Do("Audio_Click");
        Assert.Equal("SOUND-OFF", Script<Menu>().audiotxt.text);
        Assert.Equal(0, AudioListener.volume);
        // The rebuilt menu still shows SOUND-OFF, which means the sound choice is read back from
        // PlayerPrefs, and Host.Start leaves PlayerPrefs as they were.
        Host.Start();
        Assert.Equal("SOUND-OFF", Script<Menu>().audiotxt.text);
        Do("Audio_Click");
        Assert.Equal("SOUND-ON", Script<Menu>().audiotxt.text);
    }

    [Fact]
    public void Settings()
    {
        Do("Audio_Click", "OnSettingsClick");
        Assert.True(Shown("setpage"));
        Assert.False(Shown("mpage"));
        Assert.Equal("SOUND-OFF", Script<Menu>().audiotxt.text);
    }

    [Fact]
    public void StorePrices()
    {
        Do("StoreClick");
        Assert.True(Shown("storepage") && Shown("storeblackbg"));
        // With no price from Billing, the label falls back to BUY.
        Assert.Equal("BUY", Script<Menu>().noadscosttext.text);
        Billing.prices["noads"] = "$1.99";
        Billing.prices["unlockall"] = "$2.99";
        // The prices are set before the scene is rebuilt, so the expected labels hold whether the
        // store reads prices when it is built or when it opens.
        Host.Start();
        Do("StoreClick");
        Assert.Equal("$1.99", Script<Menu>().noadscosttext.text);
        Assert.Equal("$2.99", Script<Menu>().unlockallcosttext.text);
    }

    [Fact]
    public void Help()
    {
        Assert.False(Shown("helppage"));
        Do("OnHelpClick");
        Assert.True(Shown("helppage") && Shown("helpblackbg"));
    }

    [Fact]
    public void MenuHome()
    {
        // The 0.2 s wait lets ThemeSelection appear, as Play shows it does, before OnHomeClick
        // runs, so Home has to hide it as well.
        Do("StoreClick", "OnHelpClick", "OnPlayClick", "wait 0.2", "OnHomeClick");
        Assert.True(Shown("mpage"));
        Assert.False(Shown("storepage") || Shown("storeblackbg") || Shown("helppage") || Shown("ThemeSelection"));
    }

    [Fact]
    public void Play()
    {
        Do("OnPlayClick");
        // ThemeSelection does not appear on the same command as the click; it appears within 0.2
        // s, which is 12 frames.
        Assert.False(Shown("mpage") || Shown("ThemeSelection"));
        Do("wait 0.2");
        Assert.True(Shown("ThemeSelection"));
    }

    [Fact]
    public void Themes()
    {
        Do("CityThemeButton");
        Assert.Equal("URGame", Application.loadedLevelName);
        // The LevelComplete script can only be found once the URGame scene has been built and its
        // objects are active.
        Assert.NotNull(Script<LevelComplete>());
        // The theme buttons live in the menu, so the game starts over before the second theme is
        // pressed.
        Host.Start();
        Do("AvatarThemeButton");
        Assert.Equal("Avatar1", Application.loadedLevelName);
    }

    [Fact]
    public void MenuPurchases()
    {
        // Billing.paid is false, so the purchase fails and a toast is logged. The menu's own timer
        // shows an interstitial at 3.5 s, as OpenMenu found.
        string said = Do("NoAdsClick", "wait 3.5");
        Assert.Contains("Toast:", said);
        Assert.Contains("Ad: interstitial", said);
        Assert.False(GameManager.IsVUnLocked("C31"));
        Billing.paid = true;
        Do("Onunlockallclick");
        Assert.True(GameManager.IsVUnLocked("C31"));
    }

    [Fact]
    public void MenuMoreGames()
    {
        Assert.Contains("Open URL: " + Script<AdsManager>().moreGamesUrl, Do("OnMoreGamesClick"));
    }

    [Fact]
    public void Price()
    {
        Assert.Equal(2500, GameManager.GetCost("C4"));
        // An unknown vehicle id gives -1.
        Assert.Equal(-1, GameManager.GetCost("C99"));
    }

    [Fact]
    public void VideoCounts()
    {
        // C2 starts with 3 videos left and C3 with 5, and each DecVideoCount takes off one.
        Assert.Equal(3, GameManager.GetVideoCount("C2"));
        GameManager.DecVideoCount("C2");
        Assert.Equal(2, GameManager.GetVideoCount("C2"));
        Assert.Equal(5, GameManager.GetVideoCount("C3"));
    }

    [Fact]
    public void CashBalance()
    {
        GameManager.AddCash(100);
        GameManager.DeductCash(40);
        Assert.Equal(60, Cash);
        // Taking 100 from a balance of 60 would go below zero, so the balance stays at 60.
        GameManager.DeductCash(100);
        Assert.Equal(60, Cash);
    }

    [Fact]
    public void Unlocks()
    {
        Assert.False(GameManager.IsVUnLocked("C2"));
        GameManager.UnLockVehicle("C2");
        Assert.True(GameManager.IsVUnLocked("C2"));
        // The first vehicle unlocked goes into slot 0 of the list of unlocks.
        Assert.Equal("C2", GameManager.GetVlocks()[0]);
    }

    [Fact]
    public void GameManagerRules()
    {
        // C1, C11 and C18 are unlocked from the start without appearing in the list.
        Assert.True(GameManager.IsVUnLocked("C1") && GameManager.IsVUnLocked("C11") && GameManager.IsVUnLocked("C18"));
        // Unlocking C11, which is already unlocked, adds nothing to the list, so C3 takes the
        // first slot and the second slot stays empty.
        GameManager.UnLockVehicle("C11");
        GameManager.UnLockVehicle("C3");
        Assert.Equal(new[] { "C3", "" }, GameManager.GetVlocks().Take(2));

        // After 4 videos C5 is still locked; after 12 its count reads -1 and it counts as
        // unlocked.
        for (int i = 0; i < 4; i++) GameManager.DecVideoCount("C5");
        Assert.False(GameManager.IsVUnLocked("C5"));
        for (int i = 0; i < 8; i++) GameManager.DecVideoCount("C5");
        Assert.Equal(-1, GameManager.GetVideoCount("C5"));
        Assert.True(GameManager.IsVUnLocked("C5"));

        PlayerPrefs.DeleteAll();
        // Unlocking all fills 28 of the 50 slots, yet all of C1 to C31 are unlocked. The 3 missing
        // from the list (31 - 28) match the three vehicles unlocked from the start.
        GameManager.UnlockAllVehicles();
        string[] vlocks = GameManager.GetVlocks();
        Assert.Equal(50, vlocks.Length);
        Assert.Equal(28, vlocks.Count(v => v != ""));
        Assert.All(Enumerable.Range(1, 31), i => Assert.True(GameManager.IsVUnLocked("C" + i)));
    }

    [Fact]
    public void LockCheck()
    {
        // 70 coins are added so the panel's balance shows 70; C4 costs 2500, as Price shows, and
        // needs 7 videos.
        GameManager.AddCash(70);
        Do("CityThemeButton", "vehicle C4");
        PurchaseChecr panel = Script<PurchaseChecr>();
        Assert.True(Shown("Lockset"));
        Assert.False(Shown("drivebutton"));
        Assert.Equal(new[] { "2500", "7", "70" }, new[] { panel.vehiclecost.text, panel.videocount.text, panel.totalcash.text });
        // C4 is unlocked behind the panel's back. OnApplicationFocus does not refresh the panel
        // straight away, but within 0.6 s the lock is gone and the drive button shows.
        GameManager.UnLockVehicle("C4");
        Do("OnApplicationFocus");
        Assert.True(Shown("Lockset"));
        Do("wait 0.6");
        Assert.True(Shown("drivebutton"));
        Assert.False(Shown("Lockset"));
    }

    [Fact]
    public void BuyWithCash()
    {
        // 2499 is one short of the 2500 price, so the purchase is refused and nothing is taken
        // from the balance.
        GameManager.AddCash(2499);
        Assert.Contains("Toast: Not Enough Cash!", Do("CityThemeButton", "vehicle C4", "OnBuyClick"));
        Assert.True(Shown("Lockset"));
        Assert.False(GameManager.IsVUnLocked("C4"));
        Assert.Equal(2499, Cash);
        // The balance is now 2499 + 501 = 3000, and buying leaves 3000 - 2500 = 500.
        GameManager.AddCash(501);
        Do("OnBuyClick");
        Assert.True(GameManager.IsVUnLocked("C4"));
        Assert.Equal(500, Cash);
        Assert.True(Shown("drivebutton"));
    }

    [Fact]
    public void WatchVideoToUnlock()
    {
        // One watched video followed by a refresh brings C2's count from 3 down to 2.
        Do("CityThemeButton", "vehicle C2", "OnWatchVidClick", "OnApplicationFocus", "wait 0.6");
        Assert.Equal("2", Script<PurchaseChecr>().videocount.text);
        // Two clicks followed by a single focus bring the count to 0, so each click counts even
        // though only one focus comes after them.
        Do("OnWatchVidClick", "OnWatchVidClick", "OnApplicationFocus", "wait 0.6");
        Assert.Equal(0, GameManager.GetVideoCount("C2"));
        Assert.True(Shown("drivebutton"));
    }

    [Fact]
    public void StuntTrigger()
    {
        // Entering the trigger in URGame starts the stunt: auto reset is turned off, and the
        // dashboard and Home are hidden, with the dashboard moved to x = 2000.
        Do("CityThemeButton", "OnTriggerEnter");
        Assert.True(EnterStartStunts.startedstunts);
        Assert.False(RCC_Settings.Instance.autoReset);
        Assert.False(Shown("RCC_DashboardInputs") || Shown("Home"));
        Assert.Equal(2000, Find("RCC_DashboardInputs").transform.position.x);
        // 1.1 s after the trigger the camera is on the wheel, and 5 s later it is back to TPS. A
        // second trigger repeats the same cycle.
        Do("wait 1.1");
        Assert.Equal(RCC_Camera.CameraMode.WHEEL, RCC_Camera.obj.cameraMode);
        Do("wait 5");
        Assert.Equal(RCC_Camera.CameraMode.TPS, RCC_Camera.obj.cameraMode);
        Do("OnTriggerEnter", "wait 1.1");
        Assert.Equal(RCC_Camera.CameraMode.WHEEL, RCC_Camera.obj.cameraMode);
        Do("wait 5");
        Assert.Equal(RCC_Camera.CameraMode.TPS, RCC_Camera.obj.cameraMode);

        Host.Start();
        // Wraps the scene builder so every scene it builds from now on loses RCC_DashboardInputs.
        // The stunt then has to run without logging an exception and still switch the camera.
        Action<string> build = Engine.build;
        Engine.build = scene => { build(scene); Engine.objects.Remove(Find("RCC_DashboardInputs")); };
        Do("CityThemeButton");
        Assert.DoesNotContain("Exception", Do("OnTriggerEnter", "wait 1.1"));
        Assert.False(Shown("Home"));
        Assert.Equal(RCC_Camera.CameraMode.WHEEL, RCC_Camera.obj.cameraMode);
    }

    [Fact]
    public void LevelCompletePage()
    {
        // 4.37 damage points show as "43%". That is 43.7 with the fraction dropped rather than
        // rounded, and 43% pays 430 cash.
        Do("CityThemeButton", "damage 4.37", "ShowLCPage");
        LevelComplete page = Script<LevelComplete>();
        int cash = LevelComplete.levelcash;
        Assert.True(Shown("LCPage"));
        Assert.False(Shown("mobilecontrols") || Shown("BGMusic"));
        Assert.Equal(cash, Cash);
        // The bonus is 1, 2 or 3 times the 43 percent, so the award is 430 + 43 = 473, 430 + 86 =
        // 516 or 430 + 129 = 559.
        Assert.True(cash >= 473 && cash <= 559 && (cash - 430) % 43 == 0);
        Assert.Same(page.citythemeimg, page.screenshot.sprite);
        // The next buttons stay at zero scale until the page has run for about 4 s, and the text
        // fields are only checked after that wait.
        Assert.Equal(0, page.nxtbtns.transform.localScale.x);
        Assert.Equal(1, page.GetLCCount());
        Assert.Contains("Interstitial at LevelComplete", Do("wait 4"));
        Assert.Equal(new[] { "43%", "430", (cash - 430).ToString(), cash.ToString(), cash.ToString() },
            new[] { page.damage.text, page.damagecash.text, page.bonuscash.text, page.totalcash.text, page.availablecash.text });
        Assert.Equal(1, page.nxtbtns.transform.localScale.x);
    }

    [Fact]
    public void NextAndRetry()
    {
        Do("CityThemeButton", "ShowLCPage");
        LevelComplete page = Script<LevelComplete>();
        Do("OnNextClick");
        // Next rebuilds URGame, so a new LevelComplete instance takes the old one's place.
        Assert.NotSame(page, Script<LevelComplete>());
        Assert.Equal("URGame", Application.loadedLevelName);

        // With this counter preset to 2, the share popup is expected after the retry: not yet at
        // 0.4 s, but shown by 0.6 s.
        PlayerPrefs.SetInt("StuntUltraCOunt", 2);
        Do("ShowLCPage", "OnRetryClick", "wait 0.4");
        page = Script<LevelComplete>();
        Assert.False(Shown("sharepopup"));
        Do("wait 0.2");
        Assert.True(Shown("sharepopup"));
        Assert.Equal(Script<AdsManager>().shareMessage, page.sharetext.text);

        // With the counter at 4, Next shows the rate popup between 2.9 s and 3.1 s and keeps the
        // same page instead of reloading the scene.
        PlayerPrefs.SetInt("StuntUltraCOunt", 4);
        Do("ShowLCPage", "OnNextClick", "wait 2.9");
        Assert.False(Shown("ratepopup"));
        Do("wait 0.2");
        Assert.True(Shown("ratepopup"));
        Assert.Equal(Script<AdsManager>().rateMessage, page.ratetext.text);
        Assert.Same(page, Script<LevelComplete>());
    }

    [Fact]
    public void SharePopupAndRatePopup()
    {
        Do("CityThemeButton", "ShowLCPage", "ShowSharePopup");
        LevelComplete page = Script<LevelComplete>();
        // Sharing from the popup logs the share message and reloads the scene.
        Assert.Contains("Facebook share: " + Script<AdsManager>().shareMessage, Do("OnShareClickOnPopup"));
        Assert.NotSame(page, Script<LevelComplete>());

        Do("ShowLCPage", "ShowRatePoup");
        page = Script<LevelComplete>();
        // Rating from the popup opens the store address, marks the game as rated and reloads the
        // scene.
        Assert.Contains("Open URL: " + Script<AdsManager>().gameStoreUrl, Do("OnRateClickOnPopup"));
        Assert.True(Script<AdsManager>().IsRated);
        Assert.NotSame(page, Script<LevelComplete>());
    }

    [Fact]
    public void LevelCompleteHome()
    {
        // Going Home from the level complete page clears the stunt flag and loads the Menu scene.
        Do("CityThemeButton", "OnTriggerEnter", "ShowLCPage", "OnHomeClick");
        Assert.False(EnterStartStunts.startedstunts);
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.NotNull(Script<Menu>());
    }

    [Fact]
    public void DoubleReward()
    {
        Do("CityThemeButton", "damage 5", "ShowLCPage");
        int cash = Cash;
        Do("Reward2X");
        // Reward2X doubles the whole balance, so 500 would become 1000.
        Assert.Equal(2 * cash, Cash);
        // After the reward video the button is disabled. A new page enables it again.
        Do("OnApplicationFocus");
        Assert.False(Script<LevelComplete>().doublereward.interactable);
        Do("ShowLCPage", "OnApplicationFocus");
        Assert.True(Script<LevelComplete>().doublereward.interactable);
    }

    [Fact]
    public void FreeCash()
    {
        Do("CityThemeButton", "FreeCashClick");
        // The balance starts at 0, so it ends equal to the free cash amount.
        Assert.Equal(Script<AdsManager>().freeCash, Cash);
    }

    [Fact]
    public void Share()
    {
        Assert.Contains("Facebook share: ", Do("CityThemeButton", "OnShareClick"));
    }

    [Fact]
    public void Shop()
    {
        Billing.prices["cashpack1"] = "$0.99";
        Do("CityThemeButton", "OnCashClick");
        LevelComplete page = Script<LevelComplete>();
        Assert.True(Shown("shoppage"));
        // The first pack shows its price from Billing; the fifth has none and shows BUY.
        Assert.Equal(new[] { "$0.99", "BUY" }, new[] { page.pack1amt.text, page.pack5amt.text });
        Billing.paid = true;
        Do("BuyPack1", "CloseShopPage");
        // The balance starts at 0, so after a paid purchase it equals the first pack's cash.
        Assert.Equal(Script<Purchaser>().packCash[0], Cash);
        Assert.False(Shown("shoppage"));
        Do("OnCashClick", "OnStoreClose");
        Assert.False(Shown("shoppage") || Shown("storepage"));
    }

    [Fact]
    public void LevelCompleteMoreGames()
    {
        Do("CityThemeButton");
        Assert.Contains("Open URL: " + Script<AdsManager>().moreGamesUrl, Do("ShowMoreGames"));
    }

    [Fact]
    public void CashAfterFocus()
    {
        Do("CityThemeButton", "ShowLCPage");
        GameManager.AddCash(100);
        Do("OnApplicationFocus");
        // Just after focus the label still shows the old balance; within 0.6 s it shows the new
        // one.
        Assert.Equal((Cash - 100).ToString(), Script<LevelComplete>().availablecash.text);
        Do("wait 0.6");
        Assert.Equal(Cash.ToString(), Script<LevelComplete>().availablecash.text);
    }

    [Fact]
    public void LevelCompleteRules()
    {
        // 12 points would be 120%, which is capped at 99% and pays 990.
        Do("CityThemeButton", "damage 12", "ShowLCPage", "wait 3");
        Assert.Equal("99%", Script<LevelComplete>().damage.text);
        Assert.Equal("990", Script<LevelComplete>().damagecash.text);

        Do("damage 4.37");
        HashSet<int> awards = new HashSet<int>();
        // Forty awards at 4.37 damage between them show only the three values traced in
        // LevelCompletePage.
        for (int i = 0; i < 40; i++) { Do("ShowLCPage"); awards.Add(LevelComplete.levelcash); }
        Assert.Equal(new[] { 473, 516, 559 }, awards.OrderBy(a => a));

        // With the counter at 0 and both lists holding level 1, the share popup is expected and
        // the rate popup is not, so share comes first at a level that is in both lists.
        PlayerPrefs.SetInt("StuntUltraCOunt", 0);
        Script<AdsManager>().shareLevels = new List<int> { 1 };
        Script<AdsManager>().rateLevels = new List<int> { 1 };
        Do("ShowLCPage", "OnNextClick", "wait 3.1");
        Assert.True(Shown("sharepopup"));
        Assert.False(Shown("ratepopup"));

        // Once the game is rated, Next at a rate level is expected to reload the scene instead of
        // holding the page for a popup.
        Script<AdsManager>().RateGame();
        Script<AdsManager>().rateLevels = new List<int> { 2 };
        LevelComplete page = Script<LevelComplete>();
        Do("ShowLCPage", "OnNextClick");
        Assert.NotSame(page, Script<LevelComplete>());

        Host.Start();
        // The Avatar theme uses the Pandora image for its screenshot.
        Do("AvatarThemeButton", "ShowLCPage");
        Assert.Same(Script<LevelComplete>().pandorathemeimg, Script<LevelComplete>().screenshot.sprite);
    }

    [Fact]
    public void PurchaserRules()
    {
        Do("CityThemeButton", "ShowLCPage");
        string[] buttons = { "NoAdsClick", "Onunlockallclick", "BuyPack1", "BuyPack2", "BuyPack3", "BuyPack4", "BuyPack5" };
        int cash = Cash;
        // Seven unpaid purchases give seven toasts; the count is the number of pieces after
        // splitting on "Toast:", minus one. An interstitial also shows within 2 s, and the balance
        // and locks stay as they were.
        string said = Do(buttons) + Do("wait 2");
        Assert.Equal(7, said.Split("Toast:").Length - 1);
        Assert.Contains("Ad: interstitial", said);
        Assert.Equal(cash, Cash);
        Assert.False(GameManager.IsVUnLocked("C31"));

        Billing.paid = true;
        // Once paid, NoAds stops the interstitial that the unpaid run showed within 2 s.
        Do("ShowLCPage", "NoAdsClick");
        Assert.DoesNotContain("Ad:", Do("wait 2"));
        Do("Onunlockallclick");
        Assert.True(GameManager.IsVUnLocked("C31"));
        for (int i = 1; i <= 5; i++)
        {
            cash = Cash;
            Do("BuyPack" + i);
            // Each paid pack adds its own entry of packCash, so pack i adds packCash[i - 1].
            Assert.Equal(cash + Script<Purchaser>().packCash[i - 1], Cash);
        }
    }
}
