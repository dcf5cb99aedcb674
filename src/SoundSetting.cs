/*
 * Binds two toggles to the persistent mixer and music volumes, storing 1 when a toggle is on and 0
 * when it is off.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class SoundSetting : MonoBehaviour {
    public Toggle music;
    public Toggle sound;
	// Use this for initialization
	void Start () {
        // Only a volume of exactly zero turns a toggle off at start; any other stored level leaves
        // the toggle as the scene set it.
        if (PersistentAudioSettings.MixerVolume == 0)
        {
            sound.isOn = false;
        }
        if (PersistentAudioSettings.MusicVolume == 0)
        {
            music.isOn = false;
        }
	}
	
    public void OnSound(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MixerVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MixerVolume = 0;
        }
    }

    public void OnMusic(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MusicVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MusicVolume = 0;
        }
    }

}
