/*
 * Animates a crowd figure. At start it plays the stand clip from a random offset between 0 and
 * 0.9, so figures sharing the clip are out of step. After WalkToTarget, Update steers it through
 * walkPoints each frame: it turns toward the current point at up to 300 degrees per second and
 * moves forward one unit per second. Once it passes the last point it deactivates itself.
 */
using UnityEngine;

public class DancePeople : MonoBehaviour {

	public string[] danceArray;
	public Transform[] walkPoints;
	public int nowPoint;
	public bool walkToTarget;
	// Use this for initialization
	void Start () {

		PlayDance();
	}
	private void PlayDance()
	{
		this.GetComponent<Animator>().Play("stand",-1,Random.Range(0f,0.9f));
		
	}
	public void WalkToTarget(Transform[] points)
	{
		walkPoints=points;
		walkToTarget=true;
		this.GetComponent<Animator>().CrossFade("IdleWalk",0.1f);

		// If the figure is on the positive local x side of the last point, it starts at the
		// second-to-last point. Otherwise it is snapped to the first point and walks from nowPoint
		// as it stands.
		if(walkPoints[walkPoints.Length-1].InverseTransformPoint(this.transform.position).x>0)
		{
			nowPoint=walkPoints.Length-2;
		}else
		{
			this.transform.position=new Vector3(walkPoints[0].position.x,walkPoints[0].position.y,walkPoints[0].position.z);
		}
		


	}
	private void SetSpeed()
	{
		this.GetComponent<Animator>().speed=1;
	}
	// Update is called once per frame
	void Update () {

		if(walkToTarget)
		{
			Quaternion oldQ=this.transform.rotation;
			// Forward is aimed at the target only to read its yaw; the old rotation is then
			// restored so RotateTowards can limit the turn rate.
			this.transform.forward=walkPoints[nowPoint].position- this.transform.position;
			Vector3 targetAngle=new Vector3(0,this.transform.eulerAngles.y,0);
			this.transform.rotation=oldQ;
			this.transform.rotation=Quaternion.RotateTowards(this.transform.rotation,Quaternion.Euler(targetAngle),300*Time.deltaTime);
			this.transform.Translate(0,0,1*Time.deltaTime);
			// On the last leg the figure climbs 0.3 units per second; on earlier legs its height
			// eases toward the point's height.
			if(nowPoint==walkPoints.Length-1)
			{
				this.transform.Translate(0,0.3f*Time.deltaTime,0);
			}else
			{
				this.transform.position=
					new Vector3(this.transform.position.x,Mathf.Lerp(this.transform.position.y,
					                                                 walkPoints[nowPoint].position.y,Time.deltaTime),this.transform.position.z);
			}
			// Arrival is tested in the horizontal plane only, within 0.3 units.
			if(Vector2.Distance(new Vector2(this.transform.position.x,this.transform.position.z),new 
			                    Vector2(walkPoints[nowPoint].position.x,walkPoints[nowPoint].position.z))<0.3f)
			{
				
				nowPoint++;
				if(nowPoint==walkPoints.Length-1)
				{
					this.GetComponent<Animator>().CrossFade("UphillWalk",0.5f);
				}
				// Reaching Length means the last point has been passed, so walking stops and the
				// figure hides.
				if(nowPoint==walkPoints.Length)
				{	
					walkToTarget=false;
					this.gameObject.SetActive(false);
				}
			}
		}




	
	}
}
