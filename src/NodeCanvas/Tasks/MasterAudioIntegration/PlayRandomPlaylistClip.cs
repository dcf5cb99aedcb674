/*
 * Plays a random clip on one playlist controller, or on every PlaylistController instance, and
 * ends in the same call. OnInit returns a message when allPlaylists is unchecked and no controller
 * is set. It returns null otherwise.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;
	
	[Category("MasterAudio/Playlist")]
	[Icon("MasterAudio")]
	public class PlayRandomPlaylistClip : ActionTask {

		public bool allPlaylists;
		public BBParameter<PlaylistController> playlistController;

		protected override string info {
			get { return string.Format("PlayRandom in {0}", allPlaylists ? "All Playlists" : playlistController.ToString()); }
		}

		protected override string OnInit() {
			if (!allPlaylists && playlistController.isNull) {
				return "Either check all AllPlaylists or specify a playlistController";
			}
			return null;
		}

		protected override void OnExecute() {
			if (allPlaylists) {
				// Every instance gets its own random trigger by name, so playlistController is not
				// read on this path.
				foreach (var p in PlaylistController.Instances) {
					MasterAudio.TriggerRandomPlaylistClip(p.name);
				}
			} else {
				MasterAudio.TriggerRandomPlaylistClip(playlistController.value.name);
			}
			EndAction();
		}
	}
}
