using UnityEngine;
using System.Collections;

/// <summary>
/// Detects a finished parking move from the contact counts of its ParkTriger children. While the
/// center trigger is touched, no side is touched and the car's horizontal speed is under 0.1, time
/// builds toward completeTime. Reaching it sets succeed, sends ParkOK and posts
/// ParkCompleteSendMessge, once per instance. A ParkInfo bar loaded from Resources shows progress
/// while the car holds still and is destroyed when parking completes or the car leaves the center.
/// </summary>
public class ParkArea : MonoBehaviour {

    public ParkTriger[] Sides;
    public ParkTriger center;
    public float angle;//偏转角度
    public float time;

    public float progress;
    public bool succeed;


    private float targetSpeed;

    public ParkInfo bar;
    [SerializeField]
    public string ParkCompleteSendMessge = "ParkComplete";

    public float completeTime = 2;//持续时间

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (succeed)
        {
            return;
        }
        if (center.hitCount > 0 && !succeed)
        {
            // target is the ParkCube, and its parent's Rigidbody holds the car's velocity. y is
            // dropped so vertical motion does not count.
            Vector3 v = center.target.parent.GetComponent<Rigidbody>().velocity;
            v.y = 0;
            targetSpeed = v.magnitude;
            // Exactly four sides are read, so Sides needs at least four entries.
            if (Sides[0].hitCount == 0 && Sides[1].hitCount == 0 && Sides[2].hitCount == 0 && Sides[3].hitCount == 0 && center.hitCount > 0 && targetSpeed < 0.1f)
            {//判断一下是否是已经进入，用来算时间和结束动作
                if (!bar)
                {
                    bar = (Instantiate(Resources.Load("ParkInfo")) as GameObject).GetComponent<ParkInfo>();
                }
                time += Time.deltaTime;

                if (time >= completeTime)
                {
                    time = completeTime;
                    succeed = true;

                    if (bar)
                        Destroy(bar.gameObject);

                    //完成挑战  自然调用一次金币亮起来
                    this.gameObject.SendMessage("ParkOK", center.target.gameObject, SendMessageOptions.DontRequireReceiver);
                    NotificationCenter.DefaultCenter.PostNotification(this, ParkCompleteSendMessge);

                }
                bar.SetBar(progress);
            }
            else
            {
                // Any side contact or movement resets the timer to zero.
                time = 0;
            }

            // With completeTime 2, holding still for one second gives progress 0.5.
            progress = time / completeTime;
        }
        else
        {
            if (bar)
                Destroy(bar.gameObject);
        }

    }



}
