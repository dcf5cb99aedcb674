/*
 * A button that greys itself when SDKManager reports interstitials closed. When it is released
 * while they are open, it resets TimeManager.scale to 1 and changes to the Shop scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class RemoveAdButton : MonoBehaviour,IPointerUpHandler {

	// Use this for initialization
	void Start () {

        if (!SDKManager.Instance().isAdmobInterstitialOpen)
        {
            GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
	}

    public void OnPointerUp(PointerEventData eventData)
    {
        if (SDKManager.Instance().isAdmobInterstitialOpen)
        {
            //点击问题
            TimeManager.scale = 1;
            ChangeScene.StartChange("Shop",2);
        }
    }
}
