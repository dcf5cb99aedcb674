/*
 * Applies the stored paint and wheel textures of the car entry named CarName to the body and wheel
 * materials. This happens once in Awake and again each time FreashPartyBusSurface is posted.
 */
using UnityEngine;
using GameDataEditor;

public class PartyBus : MonoBehaviour {

    //读取数据库 更新4个贴图变 回调次函数
    public Material body;
    public Material wheel;
    public string CarName="car1";

	// Use this for initialization
	void Awake () {
        //init
        FreashPartyBusSurface();

        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
	}

    public void FreashPartyBusSurface()
    {
        GDECarData temp = null;
        // Main.Sington creates Main on first use, and that loads the game data before this lookup.
        Main.Sington().GetGameDate().TryGetCustom(CarName, out temp);//测试用 不是maindata
        // If no entry matches, both materials keep their current textures.
        if (temp != null)
        {
            // Textures load from Resources under CarTex, by the name in each entry's resouce
            // field.
            Texture tex = Resources.Load("CarTex/" + temp.nowpaint.resouce) as Texture;
            body.SetTexture("_MainTex", tex);

            tex = Resources.Load("CarTex/" + temp.nowwheel.resouce) as Texture;
            wheel.SetTexture("_MainTex", tex);

            int baordCount = 0;
            for (int i = 0; i < temp.borad_list.Count; i++)
            {
                if (temp.borad_list[i].isunlcok)
                {
                    baordCount++;
                }
            }
        }
    }
}
