/*
 * Publishes the instance that last woke in the static obj for lookup elsewhere.
 */
using UnityEngine;

public class RVehicleStarter : MonoBehaviour {

    public static RVehicleStarter obj;

    public GameObject mobilecontrols;

    void Awake()
    {
        obj = this;
    }

}
