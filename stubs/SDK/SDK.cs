// Stands in for the ads and billing SDK: ads are logged, and billing answers unpaid unless answerPaid is set.
using UnityEngine;

public class SDKComponent : MonoBehaviour
{
    public virtual void BuySucceeded()
    {
    }
}

public class SDKManager
{
    public enum InterstitialAdsType { InterstitialHouseAd }

    static SDKManager instance;

    // Set by a test to have BillItem answer paid; false again after Engine.Reset.
    public bool answerPaid;

    static SDKManager()
    {
        Engine.OnReset += () => instance = null;
    }

    public static SDKManager Instance()
    {
        if (instance == null) instance = new SDKManager();
        return instance;
    }

    public bool isAdmobInterstitialOpen
    {
        get { return PlayerPrefs.GetInt("isAdmobInterstitialOpen", 1) == 1; }
    }

    public void CloseAdMobeInterstitialAllTheTime()
    {
        PlayerPrefs.SetInt("isAdmobInterstitialOpen", 0);
    }

    public void ShowInterstitialAds(InterstitialAdsType type)
    {
        Debug.Log("ShowInterstitialAds " + type);
    }

    public void BillItem(SDKComponent buyer, string key)
    {
        Debug.Log("BillItem " + key + (answerPaid ? ": paid" : ": unpaid"));
        if (answerPaid) buyer.BuySucceeded();
    }
}

public class MoreGameButton : MonoBehaviour
{
    public static void OpenMoreGames(bool flag, string from)
    {
        Debug.Log("OpenMoreGames " + flag + " " + from);
    }
}
