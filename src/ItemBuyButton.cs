/*
 * Acts as one button in a garage item list for a paint, wheel or board. LoadData stores the item
 * and draws it locked or unlocked. Clicking an unlocked item posts ChangeColor, ChangeWheel or
 * ChangeBoard with this button as sender. Clicking a locked item opens a purchase dialog whose
 * confirm action is BuyYes, which spends cash, unlocks the item and applies it at once.
 */
using UnityEngine;
using GameDataEditor;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class ItemBuyButton : MonoBehaviour {

	public enum ItemType
	{
		wheel,
		paint,
		board
	}
	public Image paintColor;
	public Image button;
	public Image carlock;
	public Text needmoney;
	/// <summary>
	/// The item record; BuyYes sets isunlcok on it.
	/// </summary>
	public GDEItemData data;
	public ItemType type;
	// Use this for initialization
	void Start () {
	
	}
	public void LoadData(GDEItemData ndata)
	{
		data=ndata;

		if(data.isunlcok)
		{
			SetUnLock();
			
		}else {SetLock();}
	}
	
	public void OnClick()
	{
		MasterAudio.PlaySound("Menu_Click01");
		
		if(data.isunlcok)
		{
			ChangeData();
		}else
		{
			if(type==ItemType.paint)
			{
				InfoWindowsCtrl.AddInfo(this.gameObject,"Do you wanna buy this paint?",
				                    "BuyYes",false,string.Empty);
			}
			if(type==ItemType.wheel)
			{
				InfoWindowsCtrl.AddInfo(this.gameObject,"Do you wanna buy this tyre?",
				                        "BuyYes",false,string.Empty);
			}
			if(type==ItemType.board)
			{
				InfoWindowsCtrl.AddInfo(this.gameObject,"Do you wanna buy this breast board?",
				                        "BuyYes",false,string.Empty);
			}

		}


	}

	private void ChangeData()
	{
		// The type picks which notification is posted; Garage reads data from this sender.
		if(type==ItemType.paint)
		{
			NotificationCenter.DefaultCenter.PostNotification(this,"ChangeColor");
		}
		if(type==ItemType.wheel)
		{
			NotificationCenter.DefaultCenter.PostNotification(this,"ChangeWheel");
		}
		if(type==ItemType.board)
		{
			NotificationCenter.DefaultCenter.PostNotification(this,"ChangeBoard");
		}
		
	}

	private void BuyYes()
	{
		//money
		if(Main.Sington().GetUserData().money>=data.money)
		{
			Main.Sington().GetUserData().money-=data.money;
			data.isunlcok=true;
			SetUnLock();
			ChangeData();
			MasterAudio.PlaySound("Buy");
		}else
		{
			InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you wanna buy some?","GoShop",false,string.Empty);
		}
	}
	private void GoShop()
	{
		ChangeScene.StartChange("Shop",2);
	}
	private void SetLock()
	{
		Color buttoncolor=data.paintcolor*0.5f;
		// Paint items show their own colour in the swatch; wheel items load their icon from
		// Resources/Icon.
		if(type==ItemType.paint)
		{
			buttoncolor.a=1;
			paintColor.color=data.paintcolor;
		}
		if(type==ItemType.wheel)
		{
			buttoncolor=Color.white*0.5f;
			buttoncolor.a=1;
			paintColor.sprite= Resources.Load<Sprite>("Icon/"+data.icon);;
			paintColor.SetNativeSize();
		}
		if(type==ItemType.board)
		{
			buttoncolor=Color.white*0.5f;
			buttoncolor.a=1;
			paintColor.SetNativeSize();
			
		}
		// The locked button is drawn half-grey with full alpha for every type.
		buttoncolor=Color.white*0.5f;
		buttoncolor.a=1;
		button.color=buttoncolor;
		carlock.gameObject.SetActive(true);

		needmoney.text=string.Empty+data.money;
	}
	private void SetUnLock()
	{
		paintColor.color=data.paintcolor;
		// Wheel and board swatches are tinted white so their sprites keep their own colours;
		// boards show the Installed icon.
		if(type==ItemType.wheel)
		{
			paintColor.sprite= Resources.Load<Sprite>("Icon/"+data.icon);;
			paintColor.SetNativeSize();
			paintColor.color=Color.white;
		}
		if(type==ItemType.board)
		{
			paintColor.sprite= Resources.Load<Sprite>("Icon/Installed");;
			paintColor.SetNativeSize();
			paintColor.color=Color.white;
		}
		button.color=Color.white;
		carlock.gameObject.SetActive(false);
		
	}
}
