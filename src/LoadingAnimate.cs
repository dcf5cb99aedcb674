using UnityEngine;

public class LoadingAnimate : MonoBehaviour {

	// Use this for initialization
	public Loading loading;
	public RectTransform car;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
