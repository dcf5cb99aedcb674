/*
 * Fades one sound group, or every runtime sound group, to a target volume and keeps running until
 * the fade time has passed. OnInit returns a message when allGroups is unchecked and no group is
 * set. OnExecute starts the fades, and OnUpdate ends the action.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;

	[Category("MasterAudio/Group")]
	[Icon("MasterAudio")]
	public class FadeGroup : ActionTask {

		public bool allGroups;
		public BBParameter<MasterAudioGroup> soundGroup;
		[SliderField(0, 1)]
		public BBParameter<float> volume = 1f;
		[SliderField(0, 1)]
		public BBParameter<float> fadeTime = 0.2f;

		protected override string info {
			get { return string.Format("Fade Group {0} to {1}", allGroups ? "All" : soundGroup.ToString(), volume); }
		}

		protected override string OnInit() {
			if (!allGroups && soundGroup.isNull) {
				return "Either check all allGroups or specify a Group";
			}
			return null;
		}

		protected override void OnExecute() {
			if (allGroups) {
				// Each group is addressed by name, so allGroups needs no group reference.
				foreach (string groupName in MasterAudio.RuntimeSoundGroupNames) {
					MasterAudio.FadeSoundGroupToVolume(groupName, volume.value, fadeTime.value);
				}
			} else {
				MasterAudio.FadeSoundGroupToVolume(soundGroup.value.name, volume.value, fadeTime.value);
			}
		}

		protected override void OnUpdate() {
			// Example: with fadeTime 0.2 the action stays running until an update sees at least
			// 0.2 seconds elapsed. With fadeTime 0 it ends on the first update.
			if (elapsedTime >= fadeTime.value) {
				EndAction();
			}
		}
	}
}
