/*
 * Level button on the level select grid. SetLock shows the lock image and hides the number and
 * stars. SetUnLock shows the number and lights the first starCount stars, leaving the rest dark,
 * or hidden when hideDarkStar is set. A click on an unlocked icon stores the level as the user's
 * current level, loads the ingame scene and logs an analytics event.
 */
using UnityEngine;
using GameDataEditor;
using DarkTonic.MasterAudio;
using UnityEngine.UI;

public class LevelIcon : MonoBehaviour {

	public Text levelText;
	public Image lockimage;
	public Image[] stars;
	public Image star;
	public Sprite lightStar;
	public Sprite darkStar;
	public int level;
	public int starCount;
	public bool islock;
	public bool hideDarkStar=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SetLock()
	{
		islock=true;
		lockimage.enabled=true;
		star.transform.localScale=Vector3.zero;
		levelText.enabled=false;
	}
	public void SetUnLock()
	{
		islock=false;
		lockimage.enabled=false;
		star.transform.localScale=Vector3.one;

		levelText.enabled=true;
		levelText.text=string.Empty+level;
		// With starCount 2 and three stars, stars 0 and 1 are lit and star 2 is dark or hidden.
		for(int i=0;i<stars.Length;i++)
		{
			if(i<starCount)
			{
				stars[i].sprite=lightStar;
			}else
			{
				stars[i].sprite=darkStar;

				if(hideDarkStar)
				{
					stars[i].gameObject.SetActive(false);
				}
			}
		}
	}
	public void OnClick()
	{
		MasterAudio.PlaySound("Menu_Click01");
		if(!islock)
		{
			// level must be set before a click, since it becomes the user's nowlevel.
			Main.Sington().GetUserData().nowlevel=level;
			Loading.LoadScene("ingame","Loading");
			GoogleAnalyticsV4.instance.LogEvent("PlayLevel","Level"+level,"money",0);
		}
	}
}
