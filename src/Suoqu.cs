/*
 * Start page chosen by system language. On Simplified Chinese it shows the cover object, whose two
 * buttons each open a fixed external web page; on any other language it loads the Cover scene
 * directly.
 */
using UnityEngine;

public class Suoqu : MonoBehaviour {

    public GameObject conver;

	// Use this for initialization
	void Start () {
        if (Application.systemLanguage==SystemLanguage.ChineseSimplified)
        {
            conver.SetActive(true);
        }
        else
        {
            Application.LoadLevel("Cover");
        }
	}
    public void OnGooglePlay()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID&hl=zh_CN");
    }

    public void OnZallalin()
    {
        Application.OpenURL("http://developer-site.example/home/");
    }
}
