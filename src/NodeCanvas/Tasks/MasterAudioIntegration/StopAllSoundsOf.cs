/*
 * Stops all sounds of one sound group, or of every name in RuntimeSoundGroupNames, and ends in the
 * same call. OnInit returns a message when allGroups is unchecked and no group is set, and returns
 * null otherwise.
 */
namespace NodeCanvas.Tasks.MasterAudioIntegration {

	using DarkTonic.MasterAudio;
	using NodeCanvas.Framework;
	using UnityEngine;
	using ParadoxNotion.Design;

	[Category("MasterAudio/Group")]
	[Icon("MasterAudio")]
	public class StopAllSoundsOf : ActionTask {

		public bool allGroups;
		public BBParameter<MasterAudioGroup> soundGroup;

		protected override string info {
			get { return string.Format("Stop Sounds of {0}", allGroups ? "All Groups" : soundGroup.ToString()); }
		}

		protected override string OnInit() {
			if (!allGroups && soundGroup.isNull) {
				return "Either check all allGroups or specify a Group";
			}
			return null;
		}

		protected override void OnExecute() {
			if (allGroups) {
				// Each runtime group is stopped by name, so soundGroup is not read when allGroups
				// is checked.
				foreach (string groupName in MasterAudio.RuntimeSoundGroupNames) {
					MasterAudio.StopAllOfSound(groupName);
				}
			} else {
				MasterAudio.StopAllOfSound(soundGroup.value.name);
			}
			EndAction();
		}
	}
}
