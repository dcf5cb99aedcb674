/*
 * LoadScene stores the goal and opens the loading scene, whose Loading component loads that goal
 * on Start.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

	public static string nextScene;

	public static void LoadScene(string scene,string loadingScene)
	{
		nextScene=scene;
		Application.LoadLevel(loadingScene);
	}
	void Start ()
	{
		Application.LoadLevel(nextScene);
	}
}
