/*
 * Moves the MasterAudio playlist master volume from its value at start toward the target volume
 * over time seconds. OnExecute stores the starting volume in original. Each OnUpdate interpolates
 * linearly toward the target and ends once elapsedTime reaches time.
 */
using DarkTonic.MasterAudio;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Tasks.MasterAudioIntegration
{
    [Category("MasterAudio")]
    [Icon("MasterAudio")]
    public class SetMasterPlaylistVolume : ActionTask {

        [SliderField(0, 1)]
        public BBParameter<float> volume = 1f;
        [SliderField(0, 1)]
        public BBParameter<float> time = 0.2f;

        /// <summary>
        /// Starting volume read in OnExecute. Every update blends from this fixed value rather than
        /// the current one.
        /// </summary>
        private float original;

        protected override string info {
            get { return "Master Playlist Volume = " + volume; }
        }
        
        protected override void OnExecute() {
            original = MasterAudio.PlaylistMasterVolume;
        }

        protected override void OnUpdate() {
            // Example: original 0.4, volume 1, time 0.2 and elapsedTime 0.05 give t 0.25 and a
            // volume of 0.55. With time 0 or less, t is 1 and the action ends on the first update.
            var t = time.value > 0 ? elapsedTime / time.value : 1f;
            MasterAudio.PlaylistMasterVolume = Mathf.Lerp(original, volume.value, t);
            if (elapsedTime >= time.value) {
                EndAction();
            }
        }
    }
}
