/*
 * A knockable box. It renames itself good, the name GoodTriger counts, and keeps its rigid body
 * asleep until it is needed. On its first collision with a Player-tagged object it plays
 * soundName, schedules its own destruction five seconds later and, if addForce is set, launches
 * itself.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class HitedBox : MonoBehaviour
{
    public bool isWakeWhenShow;
    bool hasDestroy;
    public bool addForce;
    public string soundName = "Crash";

    public float powerScale = 50;

    // Use this for initialization
    void Start()
    {
        gameObject.name = "good";
        GetComponent<Rigidbody>().Sleep();
        
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter(Collision collision)
    {
        if (hasDestroy)
            return;
        if (collision.gameObject.tag == "Player")
        {

            MasterAudio.PlaySound(soundName);
            Destroy(gameObject,5);
            hasDestroy = true;
            if (addForce)
            {
                // The force points straight up: with powerScale 50 the y impulse is between 1000
                // and 1500, and x and z are 0.
                GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(0, 0), Random.Range(20 * powerScale, 30 * powerScale), Random.Range(0, 0)), ForceMode.Impulse);
                GetComponent<Rigidbody>().maxAngularVelocity = 100;
                GetComponent<Rigidbody>().drag = 0.6f;
                // Each torque axis is 50 to 100 times powerScale. maxAngularVelocity was raised to
                // 100 just before, so the spin is not capped at a lower limit.
                GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(50 * powerScale, 100 * powerScale), Random.Range(50 * powerScale, 100 * powerScale), Random.Range(50 * powerScale, 100 * powerScale)), ForceMode.Impulse);
            }
        }
    }

    void OnBecameVisible()
    {
        // Wakes the body when it first becomes visible, and only if isWakeWhenShow is set.
        if (isWakeWhenShow)
        { 
        GetComponent<Rigidbody>().WakeUp();
        
        }
    }
}
