/*
 * Sets the pitch on the chosen sound group through MasterAudio, passing the group's name, the
 * changeAll flag, the variation name and the pitch in that order. The action ends in the same
 * call.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;

	[Category("MasterAudio/Group")]
	[Icon("MasterAudio")]
	public class ChangeVariationPitch : ActionTask {

		[RequiredField]
		public BBParameter<MasterAudioGroup> soundGroup;
		public BBParameter<string> variationName;
		public BBParameter<bool> changeAll = false;
		[SliderField(0, 2)]
		public BBParameter<float> pitch = 1f;

		protected override void OnExecute() {
			MasterAudio.ChangeVariationPitch(soundGroup.value.name, changeAll.value, variationName.value, pitch.value);
			EndAction();
		}
	}
}
