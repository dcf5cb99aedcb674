/*
 * Unpauses one sound group, or every name in RuntimeSoundGroupNames, and ends in the same call.
 * OnInit returns a message when allGroups is unchecked and no group is set, and returns null
 * otherwise.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using ParadoxNotion.Design;

	[Category("MasterAudio/Group")]
	[Icon("MasterAudio")]
	public class UnpauseGroup : ActionTask {

		public bool allGroups;
		public BBParameter<MasterAudioGroup> soundGroup;

		protected override string info {
			get { return string.Format("Unpause Group {0}", allGroups ? "All" : soundGroup.ToString()); }
		}

		protected override string OnInit() {
			if (!allGroups && soundGroup.isNull) {
				return "Either check all allGroups or specify a Group";
			}
			return null;
		}

		protected override void OnExecute() {
			if (allGroups) {
				// Groups are unpaused by name in turn, so soundGroup is ignored on this path.
				foreach (string groupName in MasterAudio.RuntimeSoundGroupNames) {
					MasterAudio.UnpauseSoundGroup(groupName);
				}
			} else {
				MasterAudio.UnpauseSoundGroup(soundGroup.value.name);
			}
			EndAction();
		}
	}
}
