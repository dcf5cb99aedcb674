/*
 * Fills its Image by the value's share of min..max, clamped: after Init(0,10), FreshInfo(2.5)
 * gives 0.25 and FreshInfo(12) gives 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageSlot : MonoBehaviour {

	private float min;
	private float max;

	public void Init(float min,float max)
	{
		this.min=min;
		this.max=max;
	}
	public void FreshInfo(float value)
	{
		GetComponent<Image>().fillAmount=Mathf.Clamp01((value-min)/(max-min));
	}
}
