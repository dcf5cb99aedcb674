/*
 * Starts the named playlist on the given playlist controller, addressed by the controller's name,
 * and ends at once. Both fields carry RequiredField, and the info text shows the playlist and
 * controller.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;
	
	[Category("MasterAudio/Playlist")]
	[Icon("MasterAudio")]
	public class StartPlaylistByName : ActionTask {

		[RequiredField]
		public BBParameter<PlaylistController> playlistController;
		[RequiredField]
		public BBParameter<string> playlistName;

		protected override string info {
			get { return string.Format("Start Playlist {0} in {1}", playlistName, playlistController); }
		}

		protected override void OnExecute() {
			MasterAudio.StartPlaylist(playlistController.value.name, playlistName.value);
			EndAction();
		}
	}
}
