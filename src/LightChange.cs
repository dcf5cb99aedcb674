using UnityEngine;
using DG.Tweening;

public class LightChange : MonoBehaviour {

	// Use this for initialization
	Light lightComponent;
	void Start () {
	

		lightComponent=this.GetComponent<Light>();
		// Creates a DOTween Sequence.
		Sequence seq = DOTween.Sequence();//通过DOTween的Sequence静态类来创建一个Sequence  
		seq.Append(lightComponent.DOColor(Color.red,0.5f));
		seq.Append(lightComponent.DOColor(Color.green,0.5f));
		seq.Append(lightComponent.DOColor(Color.blue,0.5f));
		// Loops forever red to green to blue and back, 1.5 seconds each way.
		seq.SetLoops(-1,LoopType.Yoyo);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
