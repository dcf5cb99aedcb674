/*
 * Trigger volume that posts an OutSide notification through the default NotificationCenter
 * whenever an object tagged Player enters it.
 */
using UnityEngine;

public class OutSideTriger : MonoBehaviour
{
	void Start ()
    {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag=="Player")
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "OutSide");
        }
    }

    private void OnDrawGizmos()
    {
        
    }
}
