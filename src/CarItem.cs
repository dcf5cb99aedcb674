/*
 * A breakable object that switches to its broken model once wheels have been in contact with it
 * for keeTime seconds in total. OnWheelHitEnter and OnWheelHitExit keep hitCount.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class CarItem : MonoBehaviour
{
    public GameObject normalState;
    public GameObject breakState;


    public int hitCount;

    public ParticleSystem par;


    public float keeTime = 0.5f;//需要撞到0.5秒后才会碎掉

    bool hasbreak;// Use this for initialization
    void Start()
    {
        // Hides the broken model until the break happens.
        breakState.GetComponent<Renderer>().enabled = false;
    }

    void Update()
    {
        if (hasbreak == true)
            return;
        // The countdown runs only while hitCount is positive and is never reset, so several short
        // contacts add up.
        if (hitCount > 0)
        {
            keeTime -= Time.deltaTime;
            if (keeTime < 0)
            {
                hasbreak = true;
                // Lowers the object by 0.6 units and gives the broken model a random yaw of -20 to
                // 19 degrees.
                transform.position += new Vector3(0, -0.6f, 0);
                breakState.GetComponent<Renderer>().enabled = true;
                normalState.GetComponent<Renderer>().enabled = false;
                breakState.transform.eulerAngles += new Vector3(0, Random.Range(-20,20), 0);
                MasterAudio.PlaySound("Explo_Small");
                par.Play();
            }
        }
    }

    void OnWheelHitEnter()
    {
        hitCount++;
    }
    void OnWheelHitExit()
    {
        hitCount--;
    }
}
