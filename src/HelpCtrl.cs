/*
 * Help screen: tweens the Help panel in on enable; the buttons go to scene select or back to the
 * cover.
 */
using UnityEngine;

public class HelpCtrl : MonoBehaviour {
	// Use this for initialization
	public void OnPlay()
	{
		ChangeScene.StartChange("SceneSelect",2);
	}
	void OnEnable()
	{
		UITween.ShowTween("Help");
	}
	public void OnBack()
	{
		ChangeScene.StartChange("Cover",2);
	}
}
