/*
 * Drives the driver animator from the Horizontal input axis. A positive value plays
 * DriveTurnRight, a negative value DriveTurnLeft and zero IdleDrive, each with a 0.1 second
 * crossfade.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class DriverMan : MonoBehaviour {


    Animator animator;
    float oldAxis;

    void Start()
    { 
        animator=GetComponent<Animator>();
    }

	// Update is called once per frame
	void Update () {

        if (CrossPlatformInputManager.GetAxis("Horizontal") > 0)
        {
           
            // The crossfade starts only when that state is not already current, so the clip is not
            // restarted every frame.
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnRight"))
            {
                animator.CrossFade("DriveTurnRight", 0.1f);
            }
        
        }

     

        if (CrossPlatformInputManager.GetAxis("Horizontal") < 0)
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("DriveTurnLeft"))
            {
                animator.CrossFade("DriveTurnLeft", 0.1f);
            }
        
        }


        // Idle needs an exact zero; any small nonzero axis value keeps a turn pose.
        if (CrossPlatformInputManager.GetAxis("Horizontal") ==0)
        {
            if (!animator.GetCurrentAnimatorStateInfo(0).IsName("IdleDrive"))
            {
                animator.CrossFade("IdleDrive", 0.1f);
            }
        
        }

        oldAxis = CrossPlatformInputManager.GetAxis("Horizontal");
	}
}
