using UnityEngine;
using GameDataEditor;

public class Shop : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    public void Back()
    {
        // Garage is reloaded through the loading scene; any other screen fades back.
        if (ChangeScene.lastSceneName == "Garage")
        {
            Loading.LoadScene(ChangeScene.lastSceneName, "Loading");
        }
        else
        {
            ChangeScene.StartChange(ChangeScene.lastSceneName, 2);
        }
    }


    #region 用数据表述价格

    void OnBuy1()
    { 
    }

    void OnBuy2()
    { 
    }

    void OnBuy3()
    { 
    }

    void OnBuy4()
    { 
    }

    void OnBuy5()
    {
    }
    void OnBuy6()
    {
    }
    #endregion
}
