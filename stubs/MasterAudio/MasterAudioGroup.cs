// Stands in for Master Audio's MasterAudioGroup: a sound group (named by its object) under the MasterAudio object.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio {

	public class MasterAudioGroup : MonoBehaviour {

		public List<Variation> variations = new List<Variation>();
		public float volume = 1f;
		public bool isMuted, isSoloed, isPaused;
		public List<Voice> voices = new List<Voice>();
		float fadeFrom, fadeTo, fadeTime, fadeLeft;

		internal void Play(string variationName, Transform source, bool attached, float volume, float? pitch, float delay) {
			var v = variationName == null && variations.Count > 0 ? variations[Random.Range(0, variations.Count)] : variations.Find(x => x.name == variationName);
			if (v == null) {
				Debug.LogWarning("MasterAudio: no Variation " + variationName + " in Sound Group " + name);
				return;
			}
			voices.Add(new Voice { variation = v.name, pitch = pitch ?? v.pitch, volume = volume, delay = delay, transform = source, attached = attached });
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
			if (!isPaused) {
				foreach (var v in voices) v.delay = Mathf.Max(0f, v.delay - Time.deltaTime);
			}
		}
	}

	[System.Serializable]
	public class Variation {
		public string name;
		public float pitch = 1f;
	}

	// One sound playing, or waiting out its delay.
	public class Voice {
		public string variation;
		public float pitch, volume, delay;
		public Transform transform;
		public bool attached;
	}
}
