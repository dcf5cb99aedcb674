/*
 * Plays a fire-and-forget sound from a named group with a volume, a delay, an optional variation
 * and an optional fixed pitch, then ends at once. With both useLocation and attachSound off it
 * uses the plain call. Otherwise it uses the 3D call with the agent Transform and the attachSound
 * flag.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using UnityEngine;
	using ParadoxNotion.Design;

	[Category("MasterAudio")]
	[Icon("MasterAudio")]
	public class PlaySound : ActionTask<Transform> {

		public BBParameter<string> groupaName;
		public BBParameter<string> variationName;
		[SliderField(-3, 3)]
		public BBParameter<float> fixedPitch;
		[SliderField(0, 1)]
		public BBParameter<float> volume = 1f;
		[SliderField(0, 10)]
		public BBParameter<float> delay = 0f;
		public BBParameter<bool> useLocation = true;
		public BBParameter<bool> attachSound = false;
		public BBParameter<bool> useFixedPitch = false;

		protected override void OnExecute() {

			var gName = groupaName.value;
			var vName = variationName.value;
			var useAttach = attachSound.value;
			var useLoc = useLocation.value;
			var vol = volume.value;
			var del = delay.value;
			// p stays null unless useFixedPitch is set, so fixedPitch has no effect by default.
			float? p = fixedPitch.value;
			if (!useFixedPitch.value) {
				p = null;
			}

			// An empty variation name is handled like an unset one: both reach MasterAudio as
			// null.
			if (string.IsNullOrEmpty(vName)) {
				vName = null;
			}
			// Example: useLocation true with attachSound false still takes the 3D path. Only both
			// false gives the plain call.
			if (!useLoc && !useAttach) {				
				MasterAudio.PlaySoundAndForget(gName, vol, p, del, vName);				
			} else {				
				MasterAudio.PlaySound3DAndForget(gName, agent, useAttach, vol, p, del, vName);				
			}
			
			EndAction();
		}
	}
}
