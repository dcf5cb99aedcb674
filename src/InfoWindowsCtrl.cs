/*
 * AddInfo clones the InfoWindows resource and stores a target and method names; Yes and No call
 * those names on target by SendMessage, then destroy the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoWindowsCtrl : MonoBehaviour {

	public Text message;
	public GameObject noButton;
	private GameObject target;
	private string yesMessage;
	private string noMessage;

	/// <summary>
	/// Opens the InfoWindows prefab; onlyYes hides the No button.
	/// </summary>
	public static void AddInfo(GameObject target,string message,string yesMessage,bool onlyYes,string noMessage)
	{
		InfoWindowsCtrl info=(Instantiate(Resources.Load("InfoWindows")) as GameObject).GetComponent<InfoWindowsCtrl>();
		info.target=target;
		info.message.text=message;
		info.yesMessage=yesMessage;
		info.noMessage=noMessage;
		info.noButton.SetActive(!onlyYes);
	}
	public void OnYes()
	{
		target.SendMessage(yesMessage);
		Destroy(this.gameObject);
	}
	public void OnNo()
	{
		// An empty or null noMessage makes No just close the window.
		if(!string.IsNullOrEmpty(noMessage))
		{
			target.SendMessage(noMessage);
		}
		Destroy(this.gameObject);
	}
}
