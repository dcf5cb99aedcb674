/*
 * Fires a MasterAudio custom event by name at the given origin point, with true as the third
 * argument, then ends at once. The info text shows the event name parameter.
 */
using DarkTonic.MasterAudio;
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using UnityEngine;

namespace NodeCanvas.Tasks.MasterAudioIntegration
{
    [Category("MasterAudio")]
    [Icon("MasterAudio")]
    public class FireCustomEvent : ActionTask {

        [RequiredField]
        public BBParameter<string> customEventName;
        public BBParameter<Vector3> eventOriginPoint;
        
        protected override string info {
            get { return string.Format("Fire {0} Event", customEventName); }
        }
        
        protected override void OnExecute()  {
            MasterAudio.FireCustomEvent(customEventName.value, eventOriginPoint.value, true);
            EndAction();
        }
    }
}
