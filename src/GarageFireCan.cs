/*
 * Subscribes to the PlayFire notification at Start. Each notification plays every particle system
 * in list and then the Fireball sound once.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class GarageFireCan : MonoBehaviour {

    public ParticleSystem[] list;
	// Use this for initialization
	void Start () {
        NotificationCenter.DefaultCenter.AddObserver(this, "PlayFire");
	}

    void PlayFire(NotificationCenter.Notification note)
    {
        for (int i = 0; i < list.Length; i++)
        {
            list[i].Play();
        }
        MasterAudio.PlaySound("Fireball");
    }
}
