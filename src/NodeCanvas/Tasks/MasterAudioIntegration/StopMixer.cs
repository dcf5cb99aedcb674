/*
 * Stops the whole MasterAudio mixer and ends the action immediately.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;

	[Category("MasterAudio/Mixer")]
	[Icon("MasterAudio")]
	public class StopMixer : ActionTask {

		protected override void OnExecute() {
			MasterAudio.StopMixer();
			EndAction();
		}
	}
}
