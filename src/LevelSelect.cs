/*
 * Builds the level grid for the user's current scene. It keeps the LevelData keys whose
 * belongscene matches nowScene and asks the maker for that many icons. It then fills each icon's
 * level number, stars and lock state from its record.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class LevelSelect : MonoBehaviour {

	// Use this for initialization
	public LevelListMaker maker;
	public SelectType1 pageSelect;
	void Start () {
		if(ChangeScene.lastSceneName=="Garage")
		{
			Debug.Log("Showad");
		}
		List<string> canplaylevel= new List<string>();
		List<string> levelkey=Main.Sington().GetKeysBySchema("LevelData");
		foreach(string key in levelkey)
		{
			GDELevelDataData data;
			Main.Sington().GetGameDate().TryGetCustom(key, out data);
			if(data.belongscene==Main.Sington().GetUserData().nowScene)
			{
				canplaylevel.Add(key);
			}
		}

		// Icons are matched to levels by index, in schema key order.
		List<GameObject>objs=maker.MakeList(canplaylevel.Count);

		for(int i=0;i<objs.Count;i++)
		{
			GDELevelDataData data;
			Main.Sington().GetGameDate().TryGetCustom(canplaylevel[i],out data);
			// The level number is the key with its first five characters removed, so a key such as
			// Level12 gives 12; any other form makes int.Parse throw.
			objs[i].GetComponent<LevelIcon>().level=int.Parse(data.Key.Remove(0,5));
			objs[i].GetComponent<LevelIcon>().starCount=data.nowStars;
			if(data.isunlcok==false)
			{
				objs[i].GetComponent<LevelIcon>().SetLock();
			}else
			{
				objs[i].GetComponent<LevelIcon>().SetUnLock();
			}
		}
	}
	
	 public void Back()
	 {
		   Loading.LoadScene("Garage","Loading");
	 }
}
