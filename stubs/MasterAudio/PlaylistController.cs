// Stands in for Master Audio's PlaylistController: a music player (named by its object) with one playlist of clips.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio {

	public class PlaylistController : MonoBehaviour {

		public string playlistName;
		public List<string> clips = new List<string>();
		public string currentClip;
		public float volume = 1f;
		public bool isMuted, isPaused;
		float fadeFrom, fadeTo, fadeTime, fadeLeft;

		public static List<PlaylistController> Instances {
			get { return new List<PlaylistController>(FindObjectsOfType<PlaylistController>()); }
		}

		internal void Play(string clip) {
			currentClip = clip;
			isPaused = false;
		}

		internal void Fade(float to, float time) {
			fadeFrom = volume;
			fadeTo = to;
			fadeTime = fadeLeft = time;
			if (time <= 0) volume = to;
		}

		void Update() {
			if (fadeLeft > 0) {
				fadeLeft -= Time.deltaTime;
				volume = Mathf.Lerp(fadeTo, fadeFrom, fadeLeft / fadeTime);
			}
		}
	}
}
