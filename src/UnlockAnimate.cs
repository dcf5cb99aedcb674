/*
 * Plays an elastic pop on two transforms. shake starts the second one with no delay and the first
 * 0.1 s later; each snaps to half size and then grows elastically to scaleValue over 0.5 s.
 */
using UnityEngine;
using DG.Tweening;
public class UnlockAnimate : MonoBehaviour
{
    public Transform[] list;
	public float scaleValue =1;
	void Start ()
    {
		
	}

    public void shake()
    {
        Invoke("Play2",0f);
        Invoke("Play1", 0.1f);
       
    }
    void Play1()
    {
        list[0].transform.localScale = Vector3.one * 0.5f;
        list[0].DOScale(Vector3.one*scaleValue, 0.5f).SetEase(Ease.OutElastic);
    }
    void Play2()
    {
        list[1].transform.localScale = Vector3.one * 0.5f;
        list[1].DOScale(Vector3.one*scaleValue, 0.5f).SetEase(Ease.OutElastic);
    }
}
