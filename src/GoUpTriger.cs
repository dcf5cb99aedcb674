/*
 * Lets the player get into and out of a car. While something is inside the trigger, V fades the
 * screen, then enables the car's VehicleController and posts RideCar. C fades, disables the
 * controller and posts UnRideCar. Both messages carry this component under the key RideCar.
 */
using UnityEngine;
using System.Collections;

public class GoUpTriger : MonoBehaviour {

	// Use this for initialization
	public GameObject car;
	public bool havePeople;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if(havePeople && Input.GetKeyDown(KeyCode.V))
		{
			FadeEffect.DoFade(1,this.gameObject,"DoRide",0);

			DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
		}
		// C is not gated by havePeople.
		if(Input.GetKeyDown(KeyCode.C))
		{
			FadeEffect.DoFade(1,this.gameObject,"DoUnRide",0);


			DarkTonic.MasterAudio.MasterAudio.PlaySound("Ride");
		}

	
	}
	private void DoUnRide()
	{
		Hashtable data= new Hashtable();
		data.Add("RideCar",this);
		car.GetComponent<VehicleController>().isCanUse=false;
		NotificationCenter.DefaultCenter.PostNotification(this,"UnRideCar",data);
	}
	private void DoRide()
	{
		car.GetComponent<VehicleController>().isCanUse=true;
		Hashtable data= new Hashtable();
		data.Add("RideCar",this);
		NotificationCenter.DefaultCenter.PostNotification(this,"RideCar",data);
	}
	/// <summary>
	/// Any collider entering sets the flag, and any collider leaving clears it.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		havePeople=true;
		
	
	}
	void OnTriggerExit(Collider other)
	{
		havePeople=false;
		
		
	}
}
