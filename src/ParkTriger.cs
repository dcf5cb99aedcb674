/*
 * Counts the ParkCube colliders inside this trigger and keeps the most recent one to enter as
 * target.
 */
using UnityEngine;

public class ParkTriger : MonoBehaviour {

    public int hitCount;
    public Transform target;//由于车库交互的cube对象 和具体的v3控制器 是分开的，所以需要注意到它

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            hitCount++;
            target = other.transform;
        }
    }
    void OnTriggerExit(Collider other)
    {

        if (other.gameObject.name == "ParkCube")
        {
            hitCount--;
            // Any exit clears target, even if another ParkCube is still inside.
            target = null;
        }
    }
}
