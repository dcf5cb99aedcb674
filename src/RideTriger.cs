using UnityEngine;
using System.Collections;
using DarkTonic.MasterAudio;

/// <summary>
/// The V key mounts the car while someone is in the trigger, and C dismounts it. Each key fades the
/// screen and then posts RideCar or UnRideCar, with this trigger passed under the key "RideCar".
/// </summary>
public class RideTriger : MonoBehaviour {

    public GameObject car;
	// Use this for initialization
    public bool havePeople;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (havePeople && Input.GetKeyDown(KeyCode.V))
        {
            // DoRide runs by name from the fade callback, so renaming it stops mounting from
            // working.
            FadeEffect.DoFade(1.0f, this.gameObject, "DoRide", 0);
            MasterAudio.PlaySound("Ride");
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            FadeEffect.DoFade(1.0f, this.gameObject, "DoUnRide", 0);
            MasterAudio.PlaySound("Ride");
        }
        
	}

    void DoUnRide()
    {
        Hashtable ht = new Hashtable();
        ht.Add("RideCar", this); 
        // Dismount checks for the controller first, whereas DoRide assumes car has one.
        if (car.GetComponent<VehicleController>())
        {
            car.GetComponent<VehicleController>().isCanUse = false;
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "UnRideCar",ht);
    }
    void DoRide()
    {
        car.GetComponent<VehicleController>().isCanUse = true;

        Hashtable ht = new Hashtable();
        ht.Add("RideCar", this); 

        NotificationCenter.DefaultCenter.PostNotification(this, "RideCar",ht);
    }


    void OnTriggerEnter(Collider other)
    {
        // Any collider sets the flag, and any exit clears it, even if another collider is still
        // inside.
        havePeople = true;
    }
    void OnTriggerExit(Collider other)
    {
        havePeople = false;
    }
}
