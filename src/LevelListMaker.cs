using UnityEngine;
using System.Collections.Generic;

public class LevelListMaker : MonoBehaviour {

	public GameObject template;
	public List<GameObject> list=new List<GameObject>();

	/// <summary>
	/// Clones the template count times under this object, active, in order.
	/// </summary>
	public List<GameObject> MakeList(int count)
	{
		for(int i=0;i<count;i++)
		{
			GameObject go=Instantiate(template);
			go.transform.SetParent(this.transform,false);
			go.SetActive(true);
			list.Add(go);
		}
		return list;
	}
}
