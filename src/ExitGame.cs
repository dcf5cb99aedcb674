/*
 * Handles the exit dialog: quit the application, or destroy the dialog, optionally after opening
 * more games.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	public void Yes()
	{
		Application.Quit();
	}
	public void No()
	{
		
		Destroy(this.gameObject);
		
	}
	public void ShowMoreGames()
	{
		MoreGameButton.OpenMoreGames(false,"Exit Game");
		Destroy(this.gameObject);

		
	}
}
