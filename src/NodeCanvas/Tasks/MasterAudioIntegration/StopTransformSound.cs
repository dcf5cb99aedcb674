/*
 * Stops sounds tied to the agent Transform. With allGroups checked it makes one call for the whole
 * Transform. Otherwise it names the chosen group. OnInit returns a message when allGroups is
 * unchecked and no group is set, and the action ends right after the stop call.
 */
using DarkTonic.MasterAudio;
using NodeCanvas.Framework;
using UnityEngine;
using ParadoxNotion.Design;

namespace NodeCanvas.Tasks.MasterAudioIntegration
{
    [Category("MasterAudio")]
    [Icon("MasterAudio")]
    public class StopTransformSound : ActionTask<Transform> {

        public bool allGroups;
        public BBParameter<MasterAudioGroup> soundGroup;

        protected override string info {
            get { return string.Format("Stop Transform Sound {0}", allGroups ? "All" : soundGroup.ToString()); }
        }

        protected override string OnInit() {
            if (!allGroups && soundGroup.isNull) {
                return "Either check all allGroups or specify a Group Name";
            }
            return null;
        }

        protected override void OnExecute() {
            if (allGroups) {
                // Unlike the group tasks, this path does not loop over RuntimeSoundGroupNames. It
                // passes only the agent, and soundGroup is not read.
                MasterAudio.StopAllSoundsOfTransform(agent);
            } else {
                MasterAudio.StopSoundGroupOfTransform(agent, soundGroup.value.name);
            }
            EndAction();
        }
    }
}
