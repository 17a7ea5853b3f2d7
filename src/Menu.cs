/*
 * Runs the main menu. Awake restores the saved sound setting into AudioListener and the label,
 * shows the main page, and schedules a staggered intro in which the title pops in and each button
 * flies out from the title's position. Start reports the menu to AdsManager after a delay, and
 * Update slowly spins the camera. Play opens theme selection, whose buttons load either the
 * "URGame" or "Avatar1" scene. Store, help and settings pages are toggled with SetActive, and the
 * sound toggle persists its choice in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

    public GameObject cam;
    public Image ScreenShot;
    public GameObject title;
    public GameObject moregames;
    public GameObject settings;
    public GameObject startgame;
    public GameObject storebtn;
    public GameObject helpbtn;
    public GameObject mpage;
    public GameObject setpage;
    public GameObject storepage;
    public GameObject storeblackbg;
    public GameObject loading;
    public GameObject helppage;
    public GameObject helpblackbg;
    public GameObject ThemeSelection;
    
    public Text noadscosttext;
    public Text unlockallcosttext;
    public Text audiotxt;
    
    /// <summary>
    /// Only 0 means muted; Awake reloads it from PlayerPrefs every time the menu opens.
    /// </summary>
    static int _audiovol = 1;
    /// <summary>
    /// Written by LevelComplete.Start and used by LevelComplete.MoveToGame to reload the level just
    /// played.
    /// </summary>
    public static string loadedlevelname;
    void Awake()
    {

        // A missing key counts as 1 (sound on). Any nonzero value is treated as on and saved back
        // as 1.
        _audiovol = PlayerPrefs.GetInt("UltraRampAudioSet", 1);

        if (_audiovol == 0)
        {
            AudioListener.volume = 0;
            audiotxt.text = "SOUND-OFF";
            PlayerPrefs.SetInt("UltraRampAudioSet", 0);
        }
        else
        {
            AudioListener.volume = 1;
            audiotxt.text = "SOUND-ON";
            PlayerPrefs.SetInt("UltraRampAudioSet", 1);
        }

        mpage.SetActive(true);
        setpage.SetActive(false);
        storepage.SetActive(false);
        loading.SetActive(false);

        // The title appears at 2 s, and the buttons follow at 2.5 s to 2.9 s, each 0.1 s after the
        // last, so they emerge one by one.
        iTween.ScaleFrom(title, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeOutBounce, "delay", 2f ));

        iTween.MoveFrom(settings, iTween.Hash("position", title.transform.position, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 2.5f));
        iTween.ScaleFrom(settings, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce, "delay", 2.5f));

        iTween.MoveFrom(moregames, iTween.Hash("position", title.transform.position, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 2.6f));
        iTween.ScaleFrom(moregames, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce, "delay", 2.6f));

        iTween.MoveFrom(helpbtn, iTween.Hash("position", title.transform.position, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 2.7f));
        iTween.ScaleFrom(helpbtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce, "delay", 2.7f));

        iTween.MoveFrom(startgame, iTween.Hash("position", title.transform.position, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 2.8f));
        iTween.ScaleFrom(startgame, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce, "delay", 2.8f));

        iTween.MoveFrom(storebtn, iTween.Hash("position", title.transform.position, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 2.9f));
        iTween.ScaleFrom(storebtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce, "delay", 2.9f));
        // Once the intro is over, the start button begins a looping pulse.
        Invoke("SetBlinker", 5);


    }

    public void StoreClick()
    {
        noadscosttext.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[0].id, "BUY");
        unlockallcosttext.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id, "BUY");
        // The parent is activated first, because an active child stays invisible under an inactive
        // parent.
        storepage.transform.parent.gameObject.SetActive(true);
        mpage.SetActive(false);
        setpage.SetActive(false);
        storepage.SetActive(true);
        storeblackbg.SetActive(true);
        // ScaleFrom animates from zero up to the page's current scale.
        iTween.ScaleFrom(storepage, iTween.Hash("x", 0, "y", 0, "time", 0.5f));

    }

    public void OnHelpClick()
    {
        helppage.transform.parent.gameObject.SetActive(true);
        helppage.SetActive(true);
        helpblackbg.SetActive(true);
        iTween.ScaleFrom(helppage, iTween.Hash("x", 0, "y", 0, "time", 0.5f));

    }

    void Start()
    {
		
		if (AdsManager.Instance) 
		{
			// The menu status is reported to AdsManager 3 s after start.
			AdsManager.Instance.SetStatusWithDelay (ReachedPage.Menu,3f);
		}

    }


    void SetBlinker()
    {
        // Loops the punch indefinitely, starting after 2 s.
        iTween.PunchScale(startgame, iTween.Hash("x",0.5f,"y",0.5f,  "looptype" ,iTween.LoopType.loop,"delay",2f,"time",2));

    }

    void RestoreImg()
    {
        SetAlpha(title.GetComponent<Image>(), 1);
    }

    /// <summary>
    /// Color is a struct, so it is copied, changed and assigned back; setting img.color.a directly
    /// would not compile.
    /// </summary>
    void SetAlpha(Image img, float val)
    {
        Color icol = img.color;
        icol.a = val;
        img.color = icol;
    }

    void Update()
    {
        // Adds a fixed step per frame, so the speed follows the frame rate; at 60 fps it is 3
        // degrees per second.
        cam.transform.eulerAngles += new Vector3(0, 0.05f, 0);

        if (Input.GetKeyDown(KeyCode.S))
        {
            print("SSSSS");
        }

    }

    public void OnPlayClick()
    {
        
        iTween.PunchScale(startgame, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.5f));
        iTween.ScaleFrom(ThemeSelection, iTween.Hash("x", 0, "y", 0, "time", 0.5f));
        mpage.SetActive(false);
        setpage.SetActive(false);
        // The theme panel is activated 0.1 s later, after its scale-in has been set up.
        Invoke("ThemeSelectionOn",0.1f);
    }

    public void ThemeSelectionOn()
    {
        ThemeSelection.SetActive(true);
    }

    public void CityThemeButton()
    {
        loading.SetActive(true);
        // LoadScene finishes on a later frame, so the line after it still runs.
        SceneManager.LoadScene("URGame");
        ThemeSelection.SetActive(false);
    }

    public void AvatarThemeButton()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("Avatar1");
        ThemeSelection.SetActive(false);
    }

    void StartGame()
    {
        loading.SetActive(true);
       

        SceneManager.LoadScene("URGame");
    }


    public void OnSettingsClick()
    {
        mpage.SetActive(false);
        setpage.SetActive(true);


        // Reapplies the stored setting whenever the settings page opens.
        if (_audiovol == 0)
        {
            AudioListener.volume = 0;
            audiotxt.text = "SOUND-OFF";
            PlayerPrefs.SetInt("UltraRampAudioSet", 0);
        }
        else
        {
            AudioListener.volume = 1;
            audiotxt.text = "SOUND-ON";
            PlayerPrefs.SetInt("UltraRampAudioSet", 1);
        }

    }

    public void OnHomeClick()
    {
        mpage.SetActive(true);
        setpage.SetActive(false);
        storeblackbg.SetActive(false);
        storepage.SetActive(false);
        helppage.SetActive(false);
        helpblackbg.SetActive(false);
        if (ThemeSelection.activeInHierarchy)
        {
            ThemeSelection.SetActive(false);
        }

    }



    public void NoAdsClick()
    {
        Purchaser.Instance.BuyProductID(0);
    }

    public void Onunlockallclick()
    {
        Purchaser.Instance.BuyProductID(1);
    }

    public void OnMoreGamesClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }

    /// <summary>
    /// Flips 1 to 0 and any other value to 1, then applies and saves the result just as Awake does.
    /// </summary>
    public void Audio_Click()
    {
        if (_audiovol == 1)
        {
            _audiovol = 0;
           
        }
        else
        {
            _audiovol = 1;
          
        }
        if (_audiovol == 0)
        {
            AudioListener.volume = 0;
            audiotxt.text = "SOUND-OFF";
            PlayerPrefs.SetInt("UltraRampAudioSet", 0);
        }
        else
        {
            AudioListener.volume = 1;
            audiotxt.text = "SOUND-ON";
            PlayerPrefs.SetInt("UltraRampAudioSet", 1);
        }
    }

  

}
