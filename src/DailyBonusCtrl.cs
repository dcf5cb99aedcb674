using UnityEngine;

public class DailyBonusCtrl : MonoBehaviour {

	public static bool IsGot()
	{
		// The day the bonus was last taken is saved as yyyy-MM-dd.
		return PlayerPrefs.GetString("DailyBonusDate")==System.DateTime.Now.ToString("yyyy-MM-dd");
	}
}
