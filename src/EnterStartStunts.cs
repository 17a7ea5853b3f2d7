/*
 * When any collider enters this trigger, the stunt run is flagged as started, the vehicle's
 * automatic reset is turned off, and the dashboard and the "Home" tagged object are hidden. One
 * second later the camera switches to wheel view, and five seconds after that it returns to third
 * person. Start must have run first so that the dashboard and SSS are cached.
 */
using UnityEngine;

public class EnterStartStunts : MonoBehaviour
{ 

    
 
  public  GameObject SSS;


  /// <summary>
  /// Static, so it is shared across scenes; LevelComplete.ResetVars clears it again.
  /// </summary>
  public static bool startedstunts = false;

  
    /// <summary>
    /// Fetched from RCC_Settings.Instance on first use and cached after that.
    /// </summary>
    RCC_Settings RCCSettingsInstance = null;
   private RCC_Settings RCCSettings
   {
       get
       {
           if (RCCSettingsInstance == null)
           {
               RCCSettingsInstance = RCC_Settings.Instance;
           }

           return RCCSettingsInstance;
       }
   }

    GameObject dashboard;

	// Use this for initialization
	void Start ()
    {
        if (FindObjectOfType<RCC_DashboardInputs>())
       {
            dashboard = FindObjectOfType<RCC_DashboardInputs>().gameObject;
        }
        SSS = GameObject.FindGameObjectWithTag("Home");
       
    }
	
	void OnTriggerEnter(Collider col)
    {

        startedstunts = true;
        RCCSettings.autoReset = false;
        if (dashboard) dashboard.SetActive(false);
        SSS.SetActive(false);
        // The dashboard is also parked far off at x = 2000, besides being deactivated.
        if (dashboard) dashboard.transform.position = new Vector3(2000,0,0);
        // Invoke resolves the method by its string name, so renaming SwitchCam breaks this call
        // without a compile error.
        Invoke("SwitchCam", 1f);

    }
    
    void SwitchCam()
    {
        RCC_Camera.obj.ChangeCamera(RCC_Camera.CameraMode.WHEEL);
        reset = false;
        
        Invoke("ResetCam", 5);
    }


    /// <summary>
    /// Set once ResetCam has switched back to TPS; SwitchCam clears it, so each entry returns the
    /// camera.
    /// </summary>
    bool reset;
    void ResetCam()
    {
        if (!reset)
        {

            RCC_Camera.obj.ChangeCamera(RCC_Camera.CameraMode.TPS);
            reset = true;
        }
    }


    
	
}
