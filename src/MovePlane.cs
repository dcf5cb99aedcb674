/*
 * Moving platform that carries the player's car. After the player enters its trigger, it waits one
 * second and then cycles through the points. Update derives the platform's velocity from its
 * change in position, and FixedUpdate shifts the car's root by that velocity, so the two share
 * moveVecSpeed and oldPosition.
 */
using UnityEngine;

public class MovePlane : MonoBehaviour
{
    public GameObject target;
    public Transform[] points;
    public float speed;
    public int nowIndex=0;
    public Vector3 moveVecSpeed;
    public bool move=false;

	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (move == true)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, points[nowIndex].position, speed * Time.deltaTime);
            // Being within 0.1 units counts as reaching a point. The index then wraps after the
            // last point, so with 3 points the order is 0, 1, 2, 0.
            if (Vector3.Distance(this.transform.position, points[nowIndex].position) < 0.1f)
            {
                nowIndex++;
                if (nowIndex >= points.Length)
                {
                    nowIndex = 0;
                }
            }
        }
        // Velocity comes from this frame's displacement; for example, 0.05 units in 0.02 s is 2.5
        // units/s. It is worked out even while the platform is still, giving zero.
        moveVecSpeed = (this.transform.position - oldPosition) / Time.deltaTime;
        oldPosition = this.transform.position;
    }
    Vector3 oldPosition;
    private void FixedUpdate()
    {
        if (target != null)
        {
            // Moves the root rather than the tagged collider so the whole car hierarchy moves
            // together, by the platform's world velocity whatever way the car faces.
            target.transform.root.position += moveVecSpeed * Time.deltaTime;
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Draws only the segments between consecutive points, so the last point is not joined back
        // to the first even though movement loops.
        if (points.Length > 0)
        {
            for (int i = 0; i < points.Length; i++)
            {
                if (i != points.Length - 1)
                {
                    Gizmos.DrawLine(points[i].position, points[i + 1].position);
                }
                
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            target = other.gameObject;
            // Movement starts one second after the player enters, and nothing here sets move back
            // to false, so the platform keeps going after the player leaves.
            Invoke("SetMove", 1f);
        }
    }
    void SetMove()
    {
        move = true;
    }

    private void OnTriggerExit(Collider other)
    {
        // Releases only the object that is being carried, so another Player-tagged collider
        // leaving does not drop it.
        if (other.gameObject.tag == "Player" && target != null && target == other.gameObject)
        {
            target = null;
        }

    }
}
