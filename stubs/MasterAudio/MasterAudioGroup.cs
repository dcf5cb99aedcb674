// Stands in for Master Audio's MasterAudioGroup: a sound group (named by its object) under the MasterAudio object.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio {

	public class MasterAudioGroup : Fader {

		public List<Variation> variations = new List<Variation>();
		public bool isMuted, isSoloed, isPaused;
		public List<Voice> voices = new List<Voice>();

		internal void Play(string variationName, Transform source, bool attached, float volume, float? pitch, float delay) {
			var v = variationName == null && variations.Count > 0 ? variations[Random.Range(0, variations.Count)] : variations.Find(x => x.name == variationName);
			if (v == null) {
				Debug.LogWarning("MasterAudio: no Variation " + variationName + " in Sound Group " + name);
				return;
			}
			voices.Add(new Voice { variation = v.name, pitch = pitch ?? v.pitch, volume = volume, delay = delay, transform = source, attached = attached });
		}

		void Update() {
			StepFade();
			if (!isPaused) {
				foreach (var v in voices) v.delay = Mathf.Max(0f, v.delay - Time.deltaTime);
			}
		}
	}

	// A volume that a fade moves over its time.
	public abstract class Fader : MonoBehaviour {
		public float volume = 1f;
		float fadeFrom, fadeTo, fadeTime, fadeLeft;

		internal void Fade(float to, float time) {
			fadeFrom = volume;
			fadeTo = to;
			fadeTime = fadeLeft = time;
			if (time <= 0) volume = to;
		}

		protected void StepFade() {
			if (fadeLeft > 0) {
				fadeLeft -= Time.deltaTime;
				volume = Mathf.Lerp(fadeTo, fadeFrom, fadeLeft / fadeTime);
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
