using UnityEngine;

/// <summary>
/// A list shown one item a page.
/// </summary>
public class PageSelect : LevelListMaker {

	public int nowPage;
	public int maxPage
	{
		get { return list.Count; }
	}

	public GameObject GetNowPage()
	{
		return list[nowPage];
	}
}
