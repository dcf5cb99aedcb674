using UnityEngine;

public class Tip : MonoBehaviour {

    public bool readOver;
	// Use this for initialization
	void Start () {
        // The final true makes the delay ignore Unity's timeScale, so it still fires while the
        // game is paused.
        DG.Tweening.DOVirtual.DelayedCall(1, ReadOver, true);
        // Pauses game time while the tip shows. Clicks are ignored for the first second.
        TimeManager.scale = 0;
	}

    void ReadOver()
    {
        readOver = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (readOver && Input.GetMouseButtonDown(0))
        {
            Destroy(this.gameObject);
            // Restores time when the tip is dismissed.
            TimeManager.scale = 1;
        }
	}
}
