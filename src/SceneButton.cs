/*
 * Scene-selection card. LoadData reads one scene entry from the game data by key and fills in the
 * name, prices, icon and lock state, while Show and Hide switch the card between its highlighted
 * and dimmed looks. There are two ways to unlock: OnBuy asks for confirmation and BuyYes spends
 * in-game coins, while OnBuyByRealMoney goes through the SDK and returns in BuySucceeded. Both
 * ways mark the entry unlocked, make it the current scene, reload the card, play a sound and post
 * FreashSceneChoose.
 */
using UnityEngine;
using GameDataEditor;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class SceneButton : SDKComponent
{
    public Text sceneName;
    public Text needCoin;
    public Text needMoney;
    public Image view;
    public Image lockImage;
    public Image outLine;
    public GameObject buyButton;

    public GameObject buyButton2;


    /// <summary>
    /// Entry shown by this card. It is null until LoadData runs, and every method except
    /// FreashSceneChoose reads it.
    /// </summary>
    public GDESceneDataData data;
    void Awake()
    {
        // Registers for FreashSceneChoose, which the handler below receives by name.
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashSceneChoose");
    }

    public void LoadData(string key)
    {
        (Main.Sington().GetGameDate())
            .TryGetCustom(key, out data);
        // The icon is loaded from Icon/ plus the entry's viewImage.
        view.sprite = Resources.Load<Sprite>("Icon/"+ data.viewImage);
        needCoin.text = "" + data.money;

        needMoney.text = "" + data.usd;
        sceneName.text = data.sceneShowName;
        if (data.isunlcok == true)
        {
            view.color = Color.white;
            lockImage.gameObject.SetActive(false);
            buyButton.SetActive(false);
            buyButton2.SetActive(false);
        }
        else
        {
            // Locked cards are tinted half grey and show the lock and both buy buttons.
            view.color = new Color(0.5f, 0.5f, 0.5f);
            lockImage.gameObject.SetActive(true);
            buyButton.SetActive(true);
            buyButton2.SetActive(true);
        }
    }
    

    public void Show()
    {
        // Posts FreashInfo first, so SceneSelect copies this card's info text.
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashInfo");
        if (data.isunlcok == true)
        {
            view.color = Color.white;
            lockImage.gameObject.SetActive(false);
            buyButton.SetActive(false);
            buyButton2.SetActive(false);
        }
        else
        {
            view.color = new Color(0.5f, 0.5f, 0.5f);
            lockImage.gameObject.SetActive(true);
            buyButton.SetActive(true);
            buyButton2.SetActive(true);
        }
    }

    public void Hide()
    {
        
        // Hidden cards are greyed whether locked or not; only the lock icon reflects the state,
        // and both buy buttons are hidden.
        view.color = new Color(0.5f, 0.5f, 0.5f);
        if (data.isunlcok == true)
        {
            lockImage.gameObject.SetActive(false);
        }
        else
        {
            lockImage.gameObject.SetActive(true);
        }
        buyButton.SetActive(false);
        buyButton2.SetActive(false);
    }
    void FreashSceneChoose()
    {
        if (data == null)
        {
            return;
        }
        
    }

    public void OnClick()
    {
        if (data.isunlcok == true)
        {
            
        }
        else
        {
            
        }
    }

    public void OnBuy()
    {
        // BuyYes is handed to the info window by name as the confirm callback.
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna unlock this MAP?", "BuyYes", false, "");

    }

    public void OnBuyByRealMoney()
    {
        Debug.Log(data.paykey);
        SDKManager.Instance().BillItem(this, data.paykey);
    }

    /// <summary>
    /// Runs when the SDK reports that the purchase of paykey went through; this path takes no
    /// coins.
    /// </summary>
    public override void BuySucceeded()
    {
        data.isunlcok = true;
        Main.Sington().GetUserData().nowScene = data.Key;
        LoadData(data.Key);
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }

    void BuyYes()
    {
        // The coins must cover the price, and an exact match is enough: 500 coins buy a 500 scene
        // and leave 0.
        if (Main.Sington().GetUserData().money >= data.money)
        {
            Main.Sington().GetUserData().money -= data.money;
            data.isunlcok = true;
            Main.Sington().GetUserData().nowScene = data.Key;
            LoadData(data.Key);
            MasterAudio.PlaySound("Buy");
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");

        }
        else
        {
            // When coins fall short, offers the shop, with GoShop as the callback.
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough coins!\nDo you wanna buy some?", "GoShop", false, "");

        }

    }

    void GoShop()
    {
        ChangeScene.StartChange("Shop",2f);
    }
}
