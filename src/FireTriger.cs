/*
 * Plays a particle effect each time a Player-tagged object enters the trigger, along with the
 * Fireball sound unless playSound is cleared.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class FireTriger : MonoBehaviour {
    public ParticleSystem par;
    public bool playSound=true;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            par.Play();
            if (playSound)
            {
                MasterAudio.PlaySound("Fireball");
            }
        }
    }
}
