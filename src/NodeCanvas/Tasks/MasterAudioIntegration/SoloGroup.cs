/*
 * Solos the required sound group, addressed by its name, through MasterAudio and ends the action
 * in the same call.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;

	[Category("MasterAudio/Group")]
	[Icon("MasterAudio")]
	public class SoloGroup : ActionTask {

		[RequiredField]
		public BBParameter<MasterAudioGroup> soundGroup;

		protected override string info {
			get { return string.Format("Solo Group {0}", soundGroup); }
		}

		protected override void OnExecute() {
			MasterAudio.SoloGroup(soundGroup.value.name);
			EndAction();
		}
	}
}
