/*
 * Logs the name of each object that enters this trigger.
 */
using UnityEngine;

public class CubeRwst : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.gameObject.name);
    }
}
