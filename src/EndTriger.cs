/*
 * Posts MissionComplete each time a Player-tagged object enters this trigger, with no guard
 * against repeats.
 */
using UnityEngine;

public class EndTriger : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {

            Debug.Log(">>>>>>>>>>>NotificationCenter.DefaultCenter.PostNotification();");
            NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
        }
    }
}
