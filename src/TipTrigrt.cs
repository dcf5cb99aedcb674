/*
 * On level 1 only, the first entry into this trigger spawns the tip prefab from Resources and
 * removes the trigger.
 */
using UnityEngine;

public class TipTrigrt : MonoBehaviour {

    public string tip;
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
        if (Main.Sington().GetUserData().nowlevel == 1)
        {
            Instantiate(Resources.Load(tip));

            Destroy(this.gameObject);
        }
	}
}
