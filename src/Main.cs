/*
 * A persistent singleton that Sington creates on demand. Awake loads the gde_data game data, and
 * the other methods look things up in it: the raw dictionary, keys by schema, level entries and
 * user data. Update also handles Escape by showing an interstitial ad and an ExitGame prefab.
 */
using System.Collections.Generic;
using UnityEngine;
using DarkTonic.MasterAudio;
using DG.Tweening;
using GameDataEditor;

public class Main : MonoBehaviour {
    public int nowCoins;//玩家现有金币   
    public int nowLevel = 1;//玩家当前关卡


    private static Main mainSington;
    void Awake()
    {
        // Awake runs inside AddComponent in Sington, so the data is loaded before the first caller
        // receives the instance.
        GDEDataManager.Init("gde_data");
    }

    //获取当前unity3d 数据
    public Dictionary<string, object> GetGameDate()
    {
        return GDEDataManager.DataDictionary;
    }

    //根据类型名获取所有对应名字
    public List<string> GetKeysBySchema(string schemaName)
    {
        List<string> tempList;
        GDEDataManager.GetAllDataKeysBySchema(schemaName, out tempList);
        return tempList;
    }



    //获取当前关卡信息
    public GDELevelDataData GetNowLevelData(int levelIndex)
    {
        GDELevelDataData temp;
        // Level keys are "level" plus the index, so levelIndex 3 reads the entry level3.
        GetGameDate().TryGetCustom("level" + levelIndex, out temp);
        return temp;
    }

    public GDEUserDataData GetUserData()
    {
        GDEUserDataData temp;
        GetGameDate().TryGetCustom("UserData", out temp);
        return temp;
    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape does nothing in the Loading and ingame scenes.
            if (Application.loadedLevelName == "Loading" || Application.loadedLevelName == "ingame")
                return;
            // The ExitGame name also serves as a guard, so repeated presses open only one dialog.
            if (GameObject.Find("ExitGame") == null)
            {
                SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
                GameObject go = Instantiate(Resources.Load("ExitGame")) as GameObject;
                go.name = "ExitGame";
            }
        }
    }

    public static Main Sington()
    {
        // mainSington is assigned only here, so a Main placed in a scene by hand is never
        // returned.
        if (mainSington == null)
        {
            GameObject go = new GameObject();
            go.name = "Main";
            DontDestroyOnLoad(go);
            mainSington = go.AddComponent<Main>();
            return mainSington;
        }
        else
        {
            return mainSington;
        }
    }
}
