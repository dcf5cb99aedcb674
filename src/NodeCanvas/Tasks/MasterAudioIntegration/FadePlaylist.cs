/*
 * Fades one playlist controller, or every PlaylistController instance, to a target volume and
 * waits out the fade time before ending. OnInit returns a message when allPlaylists is unchecked
 * and no controller is set. OnExecute starts the fades by controller name, and OnUpdate ends the
 * action.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;

	[Category("MasterAudio/Playlist")]
	[Icon("MasterAudio")]
	public class FadePlaylist : ActionTask {

		public bool allPlaylists;
		public BBParameter<PlaylistController> playlistController;
		[SliderField(0, 1)]
		public BBParameter<float> volume = 1f;
		[SliderField(0, 1)]
		public BBParameter<float> fadeTime = 0.2f;

		protected override string info {
			get { return string.Format("Fade Playlist {0} to {1}", allPlaylists ? "All" : playlistController.ToString(), volume); }
		}

		protected override string OnInit() {
			if (!allPlaylists && playlistController.isNull) {
				return "Either check all AllPlaylists or specify a playlistController";
			}
			return null;
		}

		protected override void OnExecute() {
			if (allPlaylists) {
				// Each live instance is faded by its name, so this branch never reads
				// playlistController.
				foreach (var p in PlaylistController.Instances) {
					MasterAudio.FadePlaylistToVolume(p.name, volume.value, fadeTime.value);
				}
			} else {
				MasterAudio.FadePlaylistToVolume(playlistController.value.name, volume.value, fadeTime.value);
			}
		}

		protected override void OnUpdate() {
			// Example: with fadeTime 0.2 the action ends on the first update at or past 0.2
			// seconds. A fadeTime of 0 ends it on the first update.
			if (elapsedTime >= fadeTime.value) {
				EndAction();
			}
		}
	}
}
