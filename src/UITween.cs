/*
 * Tweens its scale to one to show or to zero to hide; the static forms find the object by name and
 * throw if no active object has that name.
 */
using UnityEngine;
using DG.Tweening;

public class UITween : MonoBehaviour {

	public float time=0.3f;

	public void Show()
	{
		transform.DOScale(Vector3.one,time);
	}
	public void Hide()
	{
		transform.DOScale(Vector3.zero,time);
	}
	public static void ShowTween(string name)
	{
		GameObject.Find(name).GetComponent<UITween>().Show();
	}
	public static void HideTween(string name)
	{
		GameObject.Find(name).GetComponent<UITween>().Hide();
	}
}
