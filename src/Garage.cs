/*
 * Runs the garage, where the player browses cars, buys or upgrades them and picks paint, wheels
 * and boards. Start loads the Car records, spawns one preview per car under busSpace and selects
 * the user's current car. FreashPage redraws the buttons, lock panel, item lists and stat bars for
 * cars[nowCar], and each action that changes a car calls it again. Item buttons reach this class
 * through the ChangeColor, ChangeWheel and ChangeBoard notifications, and confirmation dialogs
 * name UpgradeYes, BuyCarYes or GoShop as their actions.
 */
using UnityEngine;
using System.Collections.Generic;
using  GameDataEditor;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class Garage : SDKComponent {

	/// <summary>
	/// Car records in schema key order; their indexes match carShows.
	/// </summary>
	public List<GDECarData> cars= new List<GDECarData>();
	public List<GameObject> carShows= new List<GameObject>();
	/// <summary>
	/// Index into both cars and carShows for the car on display.
	/// </summary>
	public int nowCar;
	public Transform busSpace;
	public Transform ccamera;
	public GameObject rightButton;
	public GameObject leftButton;
	public Text carNeedMoney;
	public ItemListCtrl paints;
	public ItemListCtrl wheels;
	public ItemListCtrl borads;
	public ImageSlot handlingInfo;
	public ImageSlot speedInfo;
	public Text upDateNeedMoney;
	public Text fullDateNeedMoney;
	/// <summary>
	/// Records whether the CarLock tween is shown, so FreashPage tweens it only when the lock state
	/// changes.
	/// </summary>
	private bool isnowPageLock;
	public GameObject daily;
	// Use this for initialization
	void Start () {

		List<string>cars_str=Main.Sington().GetKeysBySchema("Car");
		for(int i=0;i<cars_str.Count;i++)
		{	GDECarData car;
			GDEDataManager.DataDictionary.TryGetCustom(cars_str[i],out car);
			cars.Add(car);
		}

		for(int i=0;i<cars.Count;i++)
		{
			GameObject carshow=Instantiate(Resources.Load("ShowBus/"+cars[i].toshow)) as GameObject;
			carshow.transform.SetParent(busSpace,false);
			carShows.Add(carshow);
			// If no key matches the user's nowcar, nowCar keeps its default of 0.
			if(cars[i].Key==Main.Sington().GetUserData().nowcar)
			{
				nowCar=i;
				
			}
		}
		FreashPage();


		PaintClick();
		// The message names match the private handlers below, which receive the posting
		// ItemBuyButton as sender.
		NotificationCenter.DefaultCenter.AddObserver(this,"ChangeColor");
		NotificationCenter.DefaultCenter.AddObserver(this,"ChangeWheel");
		NotificationCenter.DefaultCenter.AddObserver(this,"ChangeBoard");
		if(!DailyBonusCtrl.IsGot())
		{
			daily.SetActive(true);
		}

		GDESceneDataData sceneninfo;
		// Spawns the background view named by the current scene's viewId under the ViewBg object.
		Main.Sington().GetGameDate().TryGetCustom(Main.Sington().GetUserData().nowScene,out sceneninfo);
		GameObject bgview=Instantiate(Resources.Load("View/"+sceneninfo.viewId)) as GameObject;
		bgview.transform.SetParent(GameObject.Find("ViewBg").transform,false);
		
	}
	/// <summary>
	/// One purchase callback serves two products. If the car is still locked, the purchase unlocks
	/// it along with all its paints and wheels. Otherwise it counts as the full upgrade and sets
	/// the level straight to the cap of 5.
	/// </summary>
	public override void BuySucceeded ()
	{
		if(GetNowCar().isunlcok==false)
		{
			GetNowCar().isunlcok=true;
			for(int i=0;i<GetNowCar().paint_list.Count;i++)
			{
				GetNowCar().paint_list[i].isunlcok=true;
			}
			for(int i=0;i<GetNowCar().wheel_list.Count;i++)
			{
				GetNowCar().wheel_list[i].isunlcok=true;
			}
			SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
			FreashPage();
			MasterAudio.PlaySound("Buy");
		}else
		{
			cars[nowCar].nowLevel=5;
			FreashPage();
			MasterAudio.PlaySound("upgrade");
		}

	}
	public void Play()
	{
		Main.Sington().GetUserData().nowcar=GetNowCar().Key;
		ChangeScene.StartChange("LevelSelect",2);
	}

	private void ChangeColor(NotificationCenter.Notification note)
	{
		// The sender's item becomes the car's current paint; FreashPartyBusSurface then asks
		// listeners to redraw the bus.
		GetNowCar().nowpaint=((ItemBuyButton)note.sender).data;
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		MasterAudio.PlaySound("Paint");

	}
	private void ChangeWheel(NotificationCenter.Notification note)
	{
		GetNowCar().nowwheel=((ItemBuyButton)note.sender).data;
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		MasterAudio.PlaySound("WheelUpdate");
	}
	private void ChangeBoard(NotificationCenter.Notification note)
	{
		// Only asks for a redraw; no board choice is stored on the car.
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		MasterAudio.PlaySound("WheelUpdate");
	}



	public GDECarData GetNowCar()
	{
		return cars[nowCar];
	}
	public void OnBack()
	{
		ChangeScene.StartChange("SceneSelect",2);
	}
	private void FreashPage()
	{

		// Left is hidden on the first car and right on the last, so OnLeft and OnRight only need
		// to clamp.
		if(nowCar==0)
		{
			leftButton.SetActive(false);
		}else
		{
			leftButton.SetActive(true);
		}
		if(nowCar==cars.Count-1)
		{
			rightButton.SetActive(false);
		}else
		{
			rightButton.SetActive(true);
		}
		for(int i=0;i<carShows.Count;i++)
		{
			carShows[i].gameObject.SetActive(false);
		}
		carShows[nowCar].gameObject.SetActive(true);

		if(cars[nowCar].isunlcok)
		{
			if(isnowPageLock)
			{
				UITween.HideTween("CarLock");
				isnowPageLock=false;
			}
		}else
		{
			if(!isnowPageLock)
			{
				UITween.ShowTween("CarLock");
				isnowPageLock=true;
			}
		}

		// The item lists are rebuilt from the shown car on every refresh.
		paints.CreatList(cars[nowCar].paint_list);
		wheels.CreatList(cars[nowCar].wheel_list);
		borads.CreatList(cars[nowCar].borad_list);
		upDateNeedMoney.text=string.Empty+cars[nowCar].upDateMoney;
		fullDateNeedMoney.text="$1.99";
		// Level 5 is the cap, and at it the upgrade button hides.
		if(cars[nowCar].nowLevel>=5)
		{	
			UITween.HideTween("UpgradeButton");
		}else
		{
			UITween.ShowTween("UpgradeButton");
		}
		//carname
		if(GameObject.Find("CarName"))
			GameObject.Find("CarName").GetComponent<Text>().text=cars[nowCar].carname;
		//score
		float speed=cars[nowCar].speed+(cars[nowCar].nowLevel*cars[nowCar].speedAdd);
		// The current stat is base plus level times step, and the maximum is the level-5 value.
		// For speed 50, speedAdd 4 and level 2 that gives 58 out of 70.
		float max_speed=cars[nowCar].speed+(5*cars[nowCar].speedAdd);

		float handle=cars[nowCar].handl+(cars[nowCar].nowLevel*cars[nowCar].handlAdd);
		float max_handle=cars[nowCar].handl+(5*cars[nowCar].handlAdd);

		// Each bar is initialised with the car's level-5 value before it shows the current one.
		speedInfo.Init(120,max_speed);
		speedInfo.FreshInfo(speed);
		handlingInfo.Init(60000,max_handle);
		handlingInfo.FreshInfo(handle);

		carNeedMoney.text=string.Empty+cars[nowCar].money;

		GameObject.Find("CarNeedRealMoneyText").GetComponent<Text>().text="$"+GetNowCar().buycarneedrealmoney;


		NotificationCenter.DefaultCenter.PostNotification(this,"PlayFire");
	}
	public void OnRealMoneyBuy()
	{
		// Starts a store purchase with the car's unlock product key; success comes back through
		// BuySucceeded.
		SDKManager.Instance().BillItem(this,GetNowCar().buycarkeykey);
	}
	public void OnFullUpdate()
	{
		Debug.Log(GetNowCar().fullUpdatekey);
		SDKManager.Instance().BillItem(this,GetNowCar().fullUpdatekey);
		

	}
	public void OnClickUpdate()
	{
		// UpgradeYes is passed by name as the confirm action.
		InfoWindowsCtrl.AddInfo(this.gameObject,"Do you wanna upgrade this vehicle?","UpgradeYes",false,string.Empty);
	}
	private void UpgradeYes()
	{
		// The balance must be at least upDateMoney. For example, 300 coins and a cost of 300
		// leaves 0 and raises the level by one.
		if(Main.Sington().GetUserData().money>=cars[nowCar].upDateMoney)
		{
			Main.Sington().GetUserData().money-=cars[nowCar].upDateMoney;
			cars[nowCar].nowLevel++;
			FreashPage();
			MasterAudio.PlaySound("upgrade");
		}else
		{
			InfoWindowsCtrl.AddInfo(this.gameObject,"Not enough coins!\nDo you want to buy some?","GoShop",false,string.Empty);
		}
	}
	public void WatchSuccess()
	{	
		// Raises the level without charging coins.
		cars[nowCar].nowLevel++;
		FreashPage();
		MasterAudio.PlaySound("upgrade");
	}
	public void BuyCar()
	{
		InfoWindowsCtrl.AddInfo(this.gameObject,"Do you wanna buy this vehicle?","BuyCarYes",false,string.Empty);
	}
	private void BuyCarYes()
	{
		//money
		if(Main.Sington().GetUserData().money>=cars[nowCar].money)
		{	
			Main.Sington().GetUserData().money-=cars[nowCar].money;
			cars[nowCar].isunlcok=true;
			
			FreashPage();
			MasterAudio.PlaySound("Buy");
		}else
		{
			InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough coins!\nDo you want to buy some?","GoShop",false,string.Empty);
		}
	}
	private void GoShop()
	{
		ChangeScene.StartChange("Shop",2);
	}

	public void OnLeft()
	{
		nowCar--;
		// Clamps at the first car, so nowCar never goes below 0.
		if(nowCar<0)
		{
			nowCar=0;
		}
		FreashPage();
	}
	public void OnRight()
	{
		nowCar++;
		// Steps back if the index runs past the last car.
		if(nowCar==cars.Count)
		{
			nowCar--;
		}
		FreashPage();
	}
	/// <summary>
	/// Each tab shows its own banner and hides the other two; the paint and wheel labels are shown
	/// or hidden by scaling to one or zero.
	/// </summary>
	public void PaintClick()
	{
		UITween.ShowTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.HideTween("BoardBanner");
		GameObject.Find("PaintText").transform.localScale=Vector3.one;
		GameObject.Find("WheelText").transform.localScale=Vector3.zero;
	}
	public void WheelClick()
	{
		UITween.HideTween("PaintBanner");
		UITween.ShowTween("WheelBanner");
		UITween.HideTween("BoardBanner");
		GameObject.Find("WheelText").transform.localScale=Vector3.one;
		GameObject.Find("PaintText").transform.localScale=Vector3.zero;
	}
	public void BoardClick()
	{
		UITween.HideTween("PaintBanner");
		UITween.HideTween("WheelBanner");
		UITween.ShowTween("BoardBanner");
		GameObject.Find("BoardButton").GetComponent<Image>().color=Color.white;
		GameObject.Find("PaintButton").GetComponent<Image>().color=new Color(0.5f,0.5f,0.5f,1);
		GameObject.Find("WheelButton").GetComponent<Image>().color=new Color(0.5f,0.5f,0.5f,1);

	}

	// Update is called once per frame
	void Update () {
	
	}
}
