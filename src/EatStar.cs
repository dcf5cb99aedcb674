/*
 * A collectible star that spins only while a camera can see it. On contact with a Player-tagged
 * object it destroys itself, posts EatStar and plays its sound.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class EatStar : MonoBehaviour {

    public bool hasEat;
    public bool visible;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (visible)
        {
            transform.Rotate(0, 300*Time.deltaTime, 0);
        }
	}

    void OnBecameVisible()
    {
        visible = true;
    }
    void OnBecameInvisible()
    {
        visible = false;
    }
    void OnTriggerEnter(Collider other)
    {
        // Destroy takes effect only at the end of the frame, so hasEat stops a second trigger in
        // the same frame from counting.
        if (hasEat)
            return;

        if (other.gameObject.tag == "Player")
        {
            hasEat = true;
            Destroy(gameObject);
            NotificationCenter.DefaultCenter.PostNotification(this, "EatStar");
            MasterAudio.PlaySound("EatStar");
        }
    }
    
    
}
