// Stands in for Master Audio's MasterAudio: the mixer on the scene's "MasterAudio" object and its static calls.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio {

	public class MasterAudio : MonoBehaviour {

		public static float MasterVolumeLevel = 1f;
		public static float PlaylistMasterVolume = 1f;
		public static readonly List<string> FiredCustomEvents = new List<string>();

		static MasterAudio() {
			Engine.OnReset += () => {
				FiredCustomEvents.Clear();
				MasterVolumeLevel = PlaylistMasterVolume = 1f;
			};
		}

		void Awake() {
			float? v = PersistentAudioSettings.MixerVolume;
			if (v.HasValue) MasterVolumeLevel = v.Value;
			v = PersistentAudioSettings.MusicVolume;
			if (v.HasValue) PlaylistMasterVolume = v.Value;
		}

		static List<MasterAudioGroup> Groups() {
			var ma = FindObjectOfType<MasterAudio>();
			return new List<MasterAudioGroup>(ma == null ? new MasterAudioGroup[0] : ma.GetComponentsInChildren<MasterAudioGroup>());
		}

		static MasterAudioGroup Group(string sType) {
			var g = Groups().Find(x => x.name == sType);
			if (g == null) Debug.LogWarning("MasterAudio: no Sound Group named " + sType);
			return g;
		}

		static PlaylistController Controller(string name) {
			var p = PlaylistController.Instances.Find(x => x.name == name);
			if (p == null) Debug.LogWarning("MasterAudio: no Playlist Controller named " + name);
			return p;
		}

		public static List<string> RuntimeSoundGroupNames {
			get { return Groups().ConvertAll(g => g.name); }
		}

		public static void PlaySound(string sType) {
			PlaySoundAndForget(sType, 1f, null, 0f, null);
		}

		public static void PlaySoundAndForget(string sType, float volumePercentage, float? pitch, float delaySoundTime, string variationName) {
			PlaySound3DAndForget(sType, null, false, volumePercentage, pitch, delaySoundTime, variationName);
		}

		public static void PlaySound3DAndForget(string sType, Transform sourceTrans, bool attachToSource, float volumePercentage, float? pitch, float delaySoundTime, string variationName) {
			Group(sType)?.Play(variationName, sourceTrans, attachToSource, volumePercentage, pitch, delaySoundTime);
		}

		public static void FadeSoundGroupToVolume(string sType, float newVolume, float fadeTime) {
			Group(sType)?.Fade(newVolume, fadeTime);
		}

		public static void MuteGroup(string sType) { Group(sType)?.isMuted = true; }
		public static void SoloGroup(string sType) { Group(sType)?.isSoloed = true; }
		public static void UnsoloGroup(string sType) { Group(sType)?.isSoloed = false; }
		public static void PauseSoundGroup(string sType) { Group(sType)?.isPaused = true; }
		public static void UnpauseSoundGroup(string sType) { Group(sType)?.isPaused = false; }
		public static void StopAllOfSound(string sType) { Group(sType)?.voices.Clear(); }

		public static void StopAllSoundsOfTransform(Transform sourceTrans) {
			foreach (var g in Groups()) g.voices.RemoveAll(v => v.transform == sourceTrans);
		}

		public static void StopSoundGroupOfTransform(Transform sourceTrans, string sType) {
			Group(sType)?.voices.RemoveAll(v => v.transform == sourceTrans);
		}

		public static void PauseMixer() { foreach (var g in Groups()) g.isPaused = true; }
		public static void UnpauseMixer() { foreach (var g in Groups()) g.isPaused = false; }
		public static void StopMixer() { foreach (var g in Groups()) g.voices.Clear(); }

		public static void ChangeVariationPitch(string sType, bool changeAllVariations, string variationName, float pitch) {
			var g = Group(sType);
			if (g == null) return;
			foreach (var v in g.variations) if (changeAllVariations || v.name == variationName) v.pitch = pitch;
			foreach (var v in g.voices) if (changeAllVariations || v.variation == variationName) v.pitch = pitch;
		}

		/// <summary>
		/// Only adds the name to FiredCustomEvents. originPoint and logDupe are ignored and no
		/// receiver hears the event, whereas Master Audio passes a fired custom event on to its
		/// receivers.
		/// </summary>
		public static void FireCustomEvent(string customEventName, Vector3 originPoint, bool logDupe) {
			FiredCustomEvents.Add(customEventName);
		}

		public static void StartPlaylist(string playlistControllerName, string playlistName) {
			var p = Controller(playlistControllerName);
			if (p == null) return;
			// A name other than the controller's one playlist only logs a warning here. Master
			// Audio would switch the controller to that playlist and start it.
			if (p.playlistName != playlistName) {
				Debug.LogWarning("MasterAudio: no Playlist named " + playlistName + " in " + playlistControllerName);
			} else if (p.clips.Count > 0) {
				p.Play(p.clips[0]);
			}
		}

		public static void TriggerPlaylistClip(string playlistControllerName, string clipName) {
			var p = Controller(playlistControllerName);
			if (p == null) return;
			if (p.clips.Contains(clipName)) p.Play(clipName);
			else Debug.LogWarning("MasterAudio: no clip named " + clipName + " in " + playlistControllerName);
		}

		public static void TriggerNextPlaylistClip(string playlistControllerName) {
			var p = Controller(playlistControllerName);
			if (p != null && p.clips.Count > 0) p.Play(p.clips[(p.clips.IndexOf(p.currentClip) + 1) % p.clips.Count]);
		}

		public static void TriggerRandomPlaylistClip(string playlistControllerName) {
			var p = Controller(playlistControllerName);
			if (p != null && p.clips.Count > 0) p.Play(p.clips[Random.Range(0, p.clips.Count)]);
		}

		public static void FadePlaylistToVolume(string playlistControllerName, float targetVolume, float fadeTime) {
			Controller(playlistControllerName)?.Fade(targetVolume, fadeTime);
		}

		public static void PausePlaylist(string playlistControllerName) { Controller(playlistControllerName)?.isPaused = true; }
		public static void ResumePlaylist(string playlistControllerName) { Controller(playlistControllerName)?.isPaused = false; }
		public static void StopPlaylist(string playlistControllerName) { Controller(playlistControllerName)?.currentClip = null; }
		public static void UnmutePlaylist(string playlistControllerName) { Controller(playlistControllerName)?.isMuted = false; }
	}
}
