/*
 * An in-app offer. ClickBuy asks SDKManager to bill key. BuySucceeded adds AddCoin to the user's
 * money, stops interstitial ads if removeAd is set, and removes the offer.
 */
using UnityEngine;

public class SpecialOffer : SDKComponent {

    public string key;
    public int AddCoin;
    public bool removeAd;

    public void ClickBuy()
    {
       SDKManager.Instance().BillItem(this, key);
        
    }

    public override void BuySucceeded()
    {
        //加之前消费钱现金
        Main.Sington().GetUserData().money += AddCoin;
        Debug.Log("BuyOK");
        if (removeAd)
        {
            SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
        }
        Destroy(gameObject);
    }
}
