/*
 * Scene-select screen. It reads every SceneData key, sorts the keys, has the SelectType2 creator
 * make one button per key, and loads each button's data. It then pages through the buttons with
 * the left and right arrows. Paging starts on the user's current scene, FreashInfo copies the
 * shown card's info text, and OnNext makes the shown scene current before loading the garage.
 */
using UnityEngine;
using GameDataEditor;
using UnityEngine.UI;
using System.Collections.Generic;

public class SceneSelect : MonoBehaviour
{


    public SelectType2 sceneCreator;
    public List<string> levelkeys = new List<string>();
    public Text info;
    public GameObject nextButton;
    // Use this for initialization
    void Start()
    {
        levelkeys = Main.Sington().GetKeysBySchema("SceneData");
        // Sorting with string.Compare puts keys in text order, so Scene1, Scene10, Scene2 appear
        // in that order.
        levelkeys.Sort((a, b) => (string.Compare(a, b)));
        List<GameObject> list = sceneCreator.MakeList(levelkeys.Count);
        for (int i = 0; i < list.Count; i++)
        {
            // Index i of the list pairs with key i, so MakeList must return one object per key,
            // each with a SceneButton.
            list[i].GetComponent<SceneButton>().LoadData(levelkeys[i]);
        }
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashInfo");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
        // Starts on the button whose key is the current scene; with no match, nowPage stays as the
        // creator set it.
        for (int i = 0; i < sceneCreator.list.Count; i++)
        {
            if (sceneCreator.list[i].GetComponent<SceneButton>().data.Key == Main.Sington().GetUserData().nowScene)
            {
                sceneCreator.nowPage = i;
                break;
            }
        }
        FreashButton();
    }

    /// <summary>
    /// Receives FreashInfo posts from SceneButton.Show, and the sending card supplies the text.
    /// </summary>
    void FreashInfo(NotificationCenter.Notification note)
    {
        info.text = note.sender.gameObject.GetComponent<SceneButton>().data.info;
    }
    
    public void OnLeft()
    {
        sceneCreator.nowPage--;
        // Wraps around: left from page 0 goes to maxPage-1, and right from the last page returns
        // to 0.
        if (sceneCreator.nowPage < 0 )
        {
            sceneCreator.nowPage = sceneCreator.maxPage-1;
        }
        FreashButton();
    }

    public void OnRight()
    {
        sceneCreator.nowPage ++;
        if (sceneCreator.nowPage >= sceneCreator.maxPage)
        {
            sceneCreator.nowPage = 0;
        }
        FreashButton();
    }

    public void FreashButton()
    {
        // Hides every card, then shows the one on the current page, so only one card is
        // highlighted.
        for (int i = 0; i < sceneCreator.list.Count; i++)
        {
            sceneCreator.list[i].GetComponent<SceneButton>().Hide();
        }
        sceneCreator.GetNowPage().GetComponent<SceneButton>().Show();
    }
    void Update()
    {
        // The next button shows only for an unlocked scene. This runs every frame.
        if (sceneCreator.GetNowPage().GetComponent<SceneButton>().data.isunlcok == true)
        {
            nextButton.SetActive(true);
        }
        else
        {
            nextButton.SetActive(false);
        }
    }

    public void OnBack()
    {
        ChangeScene.StartChange("Cover",2f);
    }

    public void OnNext()
    {
        // The key is stored before loading, so the scenes that follow read the chosen scene.
        Main.Sington().GetUserData().nowScene = sceneCreator.GetNowPage().GetComponent<SceneButton>().data.Key;
        Loading.LoadScene("Garage", "Loading");

    }
}
