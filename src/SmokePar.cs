/*
 * Switches a particle system's emission by how fast this object moves. Speed is measured from each
 * frame's displacement; above 5 units per second emission drops to 0, and otherwise it returns to
 * the rate read at start.
 */
using UnityEngine;

public class SmokePar : MonoBehaviour
{
    public ParticleSystem smoke;
    public float speed;
    public float startSpeedScale = 1f;
    public float startLifeScale = 1f;
	public float emisScale=1f;
    private float startSpeed, startLife, startemis;
    private Vector3 oldPosition;
	// Use this for initialization
	void Start ()
    {
        oldPosition = this.transform.position;
        startSpeed = smoke.startSpeed;
        startLife = smoke.startLifetime;
		startemis = smoke.emissionRate;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // For example, moving 0.2 units in a 0.02 s frame is 10 units/s, which stops the smoke.
        speed = ((this.transform.position - oldPosition) / Time.deltaTime).magnitude;
        oldPosition = this.transform.position;
        if (speed > 5f)
        {
			smoke.emissionRate = 0;
        }
        else
        {
            smoke.emissionRate = startemis;
        }

    }
}
