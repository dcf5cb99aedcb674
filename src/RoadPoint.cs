using UnityEngine;

/// <summary>
/// Marker that destroys itself in Start. OnTriggerEnter can only fire before then.
/// </summary>
public class RoadPoint : MonoBehaviour {


    public RoadPoint next;

	// Use this for initialization
	void Start () {

        Destroy(this.gameObject);

	}

    void LoadCar()
    { 
    
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnDrawGizmos()
    {


    }

    void OnTriggerEnter(Collider other)
    {
        // Takes over the other point's next link and removes that point, merging the two
        // overlapping points into one.
        if (next == null && other.GetComponent<RoadPoint>())
        {
            next = other.GetComponent<RoadPoint>().next;
            Destroy(other.gameObject);
        }
    }
}
