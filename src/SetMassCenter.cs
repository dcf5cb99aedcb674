/*
 * Sets the rigidbody's center of mass to a marker's local position and puts the body to sleep at
 * start. While the body is awake, each physics step adds a constant downward force of 5.
 */
using UnityEngine;

public class SetMassCenter : MonoBehaviour
{
    public Transform center;
	// Use this for initialization
	void Start ()
    {
        GetComponent<Rigidbody>().Sleep();
        GetComponent<Rigidbody>().centerOfMass = center.localPosition;
	}

    private void FixedUpdate()
    {
        if (GetComponent<Rigidbody>().IsSleeping()==false)
        {
            GetComponent<Rigidbody>().AddForce(new Vector3(0, -5, 0));
        }
    }
}
