/*
 * Each frame copies the wheel collider's world pose onto this transform, so the visible wheel
 * follows the simulated wheel's suspension and spin.
 */
using UnityEngine;

public class WheelFollow : MonoBehaviour
{

    public WheelCollider wheel;

    Vector3 pos;
    Quaternion rot;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        wheel.GetWorldPose(out pos, out rot);

        transform.position = pos;
        transform.rotation = rot;
    }
}
