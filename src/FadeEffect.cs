using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FadeEffect {

	private static Image black;

	/// <summary>
	/// After delay, fades the screen to black over half of time, sends message to target, then
	/// fades back.
	/// </summary>
	public static void DoFade(float time,GameObject target,string message,float delay)
	{
		if(black==null)
		{
			GameObject go=new GameObject("FadeEffect");
			Object.DontDestroyOnLoad(go);
			black=go.AddComponent<Image>();
			black.color=new Color(0,0,0,0);
		}
		DOVirtual.DelayedCall(delay,()=>
		{
			black.DOFade(1,time/2);
			DOVirtual.DelayedCall(time/2,()=>
			{
				// A scene load since the start may have taken the target away.
				if(target)
				{
					target.SendMessage(message);
				}
				black.DOFade(0,time/2);
			},false);
		},false);
	}
}
