// Stand-in for the car controller asset (vehicle physics): the settings, dashboard, camera and car
// members the scripts use. Nothing is driven; the camera only keeps its mode and logs each change.
using UnityEngine;

public class RCC_Settings
{
    public static RCC_Settings Instance = new RCC_Settings();
    public bool autoReset = true;
}

public class RCC_DashboardInputs : MonoBehaviour { }

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS, WHEEL }

    public static RCC_Camera obj;
    public CameraMode cameraMode = CameraMode.TPS;

    void Awake()
    {
        obj = this;
    }

    public void ChangeCamera(CameraMode mode)
    {
        cameraMode = mode;
        Debug.Log("Camera: " + mode);
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    /// <summary>Raised by the car's crashes.</summary>
    public static float VehicleDamagePoints;
}
