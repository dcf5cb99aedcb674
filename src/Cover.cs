/*
 * Runs the cover menu. On start it calls Main.Sington(), tweens in the Cover panel and unchecks
 * the sound or music toggle if its stored volume is 0. The toggle callbacks write 1 or 0 back to
 * PersistentAudioSettings. The settings button opens or closes the Setting panel using a local
 * flag, and the help and play buttons start scene changes.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using UnityEngine.UI;


public class Cover : MonoBehaviour{

	public UnityEngine.UI.Toggle music;
	public UnityEngine.UI.Toggle sound;
	private bool isSettingOpen;
	// Use this for initialization
	void Start () {

		Main.Sington();
		UITween.ShowTween("Cover");
		// Only a volume of exactly 0 unchecks a toggle; any other value leaves it as the scene set
		// it.
		if(PersistentAudioSettings.MixerVolume==0)
		{	
			sound.isOn=false;
		}
		if(PersistentAudioSettings.MusicVolume==0)
		{
			music.isOn=false;
		}
	
	}

	public void OnSound(bool ison)
	{
		if(ison)
		{
			PersistentAudioSettings.MixerVolume=1;
		}else
		{
			PersistentAudioSettings.MixerVolume=0;
		}
		
		
	}
	public void OnMusic(bool ison)
	{
		if(ison)
		{
			PersistentAudioSettings.MusicVolume=1;
		}else
		{
			PersistentAudioSettings.MusicVolume=0;
		}
	}
	public void OnSetting()
	{	
		// Tracks open state locally; the close button clears it too.
		if(!isSettingOpen)
		{
			isSettingOpen=true;
		UITween.ShowTween("Setting");
		}else
		{
			isSettingOpen=false;
			UITween.HideTween("Setting");
			}
	}
	public void OnCloseSetting()
	{
		isSettingOpen=false;
		UITween.HideTween("Setting");
	}

	public void OnHelp()
	{
		ChangeScene.StartChange("Help",2);
	}
	public void OnPlayer()
	{
		ChangeScene.StartChange("SceneSelect",2);
	}
}
