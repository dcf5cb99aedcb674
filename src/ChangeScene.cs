/*
 * Faded scene change: saves the current scene name, then a new object gets the fade's mid-point
 * Load message and loads scene.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {

	public static string lastSceneName;
	public string scene;

	public static void StartChange(string scene,float time)
	{
		lastSceneName=Application.loadedLevelName;
		ChangeScene change=new GameObject("ChangeScene").AddComponent<ChangeScene>();
		change.scene=scene;
		FadeEffect.DoFade(time,change.gameObject,"Load",0);
	}
	void Load()
	{
		Application.LoadLevel(scene);
	}
}
