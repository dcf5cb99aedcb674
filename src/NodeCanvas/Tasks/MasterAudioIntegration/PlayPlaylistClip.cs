/*
 * Plays the named clip on the given playlist controller, addressing the controller by its name,
 * and ends at once. Both fields carry RequiredField, and the info text names the clip and the
 * controller.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;
	
	[Category("MasterAudio/Playlist")]
	[Icon("MasterAudio")]
	public class PlayPlaylistClip : ActionTask {

		[RequiredField]
		public BBParameter<PlaylistController> playlistController;
		[RequiredField]
		public BBParameter<string> clipName;

		protected override string info {
			get { return string.Format("Play Clip {0} in {1}", clipName, playlistController); }
		}

		protected override void OnExecute() {
			MasterAudio.TriggerPlaylistClip(playlistController.value.name, clipName.value);
			EndAction();
		}
	}
}
