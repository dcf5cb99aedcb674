/*
 * Builds a horizontal row of ItemBuyButton clones from a hidden template. CreatList destroys the
 * previous clones, sizes the panel at 100 units per item and places the clones 75 units apart
 * starting at 50, so the third item sits at x 200.
 */
using UnityEngine;
using System.Collections.Generic;
using  GameDataEditor;

public class ItemListCtrl : MonoBehaviour {

	// Use this for initialization
	public RectTransform plane;
	public GameObject copyobj;
	public List<GameObject>list=new List<GameObject>();
	void Start () {
		// Only the clones are shown; the template stays hidden.
		copyobj.SetActive(false);
	}

	public void CreatList(List<GDEItemData> datas)
	{
		for(int i=0;i<list.Count;i++)
		{
			GameObject.Destroy(list[i]);
		}
		list=new List<GameObject>();

		plane.sizeDelta=new Vector2(datas.Count*100,100);
		for(int i=0;i<datas.Count;i++)
		{
			
			GameObject obj= GameObject.Instantiate(copyobj);
			obj.transform.SetParent(plane);
			obj.transform.localScale=copyobj.transform.localScale;
			obj.SetActive(true);
			obj.GetComponent<RectTransform>().anchoredPosition=new Vector2(50+(i*75),0);
			obj.GetComponent<ItemBuyButton>().LoadData(datas[i]);
			list.Add(obj);
		}

	}
}
