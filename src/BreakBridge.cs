/*
 * Makes a bridge collapse after a Player-tagged object touches its trigger. Each piece in bodys
 * shakes, and after breakTime seconds the pieces become free rigid bodies thrown by random
 * impulses. The whole object is deactivated three seconds after that. hasTouched limits the
 * sequence to a single run.
 */
using UnityEngine;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class BreakBridge : MonoBehaviour
{

    public Transform[] bodys;
    public float breakTime = 2;

    private bool hasTouched;

	// Use this for initialization
	void Start () {
	
	}


    void OnTriggerEnter(Collider other)
    {

        // The root's tag is checked, so any child collider of the player counts; hasTouched blocks
        // further entries while the delayed break is pending.
        if (other.transform.root.gameObject.tag == "Player"&&hasTouched==false)
        {
            for (int i = 0; i < bodys.Length; i++)
            {
                bodys[i].DOShakePosition(100, 0.1f, 3, 90, false);
            }
            hasTouched = true;
            Invoke("Breaked", breakTime);
            MasterAudio.PlaySound("RockStartBreak");
        }
    }
    void Breaked()
    {
        GetComponent<Collider>().isTrigger = true;
        gameObject.layer = 0;
        gameObject.tag = "Player";
        MasterAudio.PlaySound("RockBreaked");
        for (int i = 0; i < bodys.Length; i++)
        {
            // Stops the long shake tween before physics takes over, so the tween no longer writes
            // the piece's position.
            bodys[i].DOKill();
            bodys[i].gameObject.GetComponent<Rigidbody>().isKinematic = false;
            // Integer Random.Range excludes its upper bound, so x is -10 to 9, y is -10 to -1
            // (always downward) and z is 0 to 9.
            bodys[i].gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-10, 10), Random.Range(-10, 0), Random.Range(0, 10)), ForceMode.Impulse);
            bodys[i].GetComponent<Rigidbody>().maxAngularVelocity = 100;
            bodys[i].GetComponent<Rigidbody>().drag = 0.6f;
            bodys[i].GetComponent<Rigidbody>().AddTorque(new Vector3(Random.Range(30, 50), Random.Range(30, 50), Random.Range(10, 50)), ForceMode.Impulse);

        }

        Invoke("SetAcitve", 3); 
    }

    void SetAcitve()
    {
        gameObject.SetActive(false);
    }
}
