// Stands in for Master Audio's PersistentAudioSettings: mixer and music volumes saved in PlayerPrefs.
using UnityEngine;

namespace DarkTonic.MasterAudio {

	public static class PersistentAudioSettings {

		public static float? MixerVolume {
			get { return Get("MixerVolume"); }
			set {
				PlayerPrefs.SetFloat("MixerVolume", value.Value);
				MasterAudio.MasterVolumeLevel = value.Value;
			}
		}

		public static float? MusicVolume {
			get { return Get("MusicVolume"); }
			set {
				PlayerPrefs.SetFloat("MusicVolume", value.Value);
				MasterAudio.PlaylistMasterVolume = value.Value;
			}
		}

		static float? Get(string key) {
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : (float?)null;
		}
	}
}
