/*
 * Pulses this renderer's material color to half white and back in an endless 0.8 second yoyo, and
 * draws a red editor gizmo sphere of radius 5 while show is true.
 */
using UnityEngine;
using DG.Tweening;

public class Pai : MonoBehaviour {

    public Material mat;
	// Use this for initialization
	void Start () {
        mat = GetComponent<Renderer>().material;
        mat.DOColor(Color.white*0.5f,0.8f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.InOutSine);
	}
	
	// Update is called once per frame
	void Update () {

	}
    static bool show=true;
    void OnDrawGizmos()
    {
        if (show)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawSphere(transform.position, 2.5f*2);
        }
    }
}
