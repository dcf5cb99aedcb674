/*
 * Moves itself one level up the hierarchy on wake, and shows both door tweens when any collider
 * enters its trigger.
 */
using UnityEngine;

public class StationDoor : MonoBehaviour
{
    public UITween[] doors;
	// Use this for initialization
	void Awake ()
    {
        this.transform.parent = this.transform.parent.parent;
	}

    private void OnTriggerEnter(Collider other)
    {
        doors[0].Show();
        doors[1].Show();
    }
}
