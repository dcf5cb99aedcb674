/*
 * Passes straight through to Unity's global Time.timeScale; 0 stops scaled time everywhere.
 */
using UnityEngine;

public class TimeManager {

	public static float scale
	{
		get { return Time.timeScale; }
		set { Time.timeScale=value; }
	}
}
