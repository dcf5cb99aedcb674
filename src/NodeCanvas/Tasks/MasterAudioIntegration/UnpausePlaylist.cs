/*
 * Unpauses one playlist controller, or every PlaylistController instance, through
 * MasterAudio.ResumePlaylist and ends at once. OnInit returns a message when allPlaylists is
 * unchecked and no controller is set. It returns null otherwise.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;
	
	[Category("MasterAudio/Playlist")]
	[Icon("MasterAudio")]
	public class UnpausePlaylist : ActionTask {

		public bool allPlaylists;
		public BBParameter<PlaylistController> playlistController;

		protected override string info {
			get { return string.Format("Unpause Playlist {0}", allPlaylists ? "All" : playlistController.ToString()); }
		}

		protected override string OnInit() {
			if (!allPlaylists && playlistController.isNull) {
				return "Either check all AllPlaylists or specify a playlistController";
			}
			return null;
		}

		protected override void OnExecute() {
			if (allPlaylists) {
				// Each instance is resumed by its own name, so playlistController is not read on
				// this path.
				foreach (var p in PlaylistController.Instances) {
					MasterAudio.ResumePlaylist(p.name);
				}
			} else {
				MasterAudio.ResumePlaylist(playlistController.value.name);
			}
			EndAction();
		}
	}
}
