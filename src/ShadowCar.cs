using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Replays recorded positions, moving to a new target every 25 physics steps.
/// </summary>
public class ShadowCar : MonoBehaviour
{
    public  List<Vector3> positions = new List<Vector3>();
    public int nowIndex = 0;
    public int jicount = 0;
	// Use this for initialization
	void Start ()
    {
        // Needs at least two positions or the index goes out of range.
        this.transform.position = positions[nowIndex] ;
        oldTarget = positions[nowIndex];
        nowIndex++;
        nowTarget = positions[nowIndex];
        // Speed covers the gap in 0.5 s, which equals 25 fixed steps at the default 0.02 s step.
        speed = Vector3.Distance(oldTarget, nowTarget) / 0.5f;
    }
	public Vector3 nowTarget;
    public Vector3 oldTarget;
    public float speed;
    // Update is called once per frame
    void Update ()
    {
        this.transform.position = Vector3.MoveTowards(this.transform.position, nowTarget, speed * Time.deltaTime);
    }
    void FixedUpdate()
    {
        jicount++;
        // 25 steps at 0.02 s is 0.5 s, matching the speed divisor; a different fixed timestep
        // breaks that sync. At the last recorded point it stops advancing and the ghost stays there.
        if (jicount == 25 && nowIndex < positions.Count - 1)
        {
            jicount = 0;
            oldTarget = positions[nowIndex];
            nowIndex++;
            
            nowTarget = positions[nowIndex];
            speed = Vector3.Distance(oldTarget, nowTarget) / 0.5f;
        }
    }
}
