/*
 * Unmutes one playlist controller by name, or every PlaylistController instance, and ends in the
 * same call. OnInit returns a message when allPlaylists is unchecked and no controller is set, and
 * returns null otherwise.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;
	
	[Category("MasterAudio/Playlist")]
	[Icon("MasterAudio")]
	public class UnmutePlaylist : ActionTask {

		public bool allPlaylists;
		public BBParameter<PlaylistController> playlistController;

		protected override string info {
			get { return string.Format("Unmute Playlist {0}", allPlaylists ? "All" : playlistController.ToString()); }
		}

		protected override string OnInit() {
			if (!allPlaylists && playlistController.isNull) {
				return "Either check all AllPlaylists or specify a playlistController";
			}
			return null;
		}

		protected override void OnExecute() {
			if (allPlaylists) {
				// Each instance is unmuted by its own name, so playlistController is not read when
				// allPlaylists is checked.
				foreach (var p in PlaylistController.Instances) {
					MasterAudio.UnmutePlaylist(p.name);
				}
			} else {
				MasterAudio.UnmutePlaylist(playlistController.value.name);
			}
			EndAction();
		}
	}
}
