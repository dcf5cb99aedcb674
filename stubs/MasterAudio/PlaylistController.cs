// Stands in for Master Audio's PlaylistController: a music player (named by its object) with one playlist of clips.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio {

	public class PlaylistController : Fader {

		public string playlistName;
		public List<string> clips = new List<string>();
		public string currentClip;
		public bool isMuted, isPaused;

		public static List<PlaylistController> Instances {
			get { return new List<PlaylistController>(FindObjectsOfType<PlaylistController>()); }
		}

		internal void Play(string clip) {
			currentClip = clip;
			isPaused = false;
		}

		void Update() {
			StepFade();
		}
	}
}
