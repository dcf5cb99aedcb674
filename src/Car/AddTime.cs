/*
 * NodeCanvas action that, while it runs, moves a blackboard float by each frame's delta time, up
 * when isAdd is true and down otherwise, so the float works as a timer.
 */
using UnityEngine;
using NodeCanvas.Framework;
using ParadoxNotion;
using ParadoxNotion.Design;

namespace Car{
    [Category("Car")]
    public class AddTime : ActionTask
    {
        protected override string OnInit()
        {
            return null;
        }
        protected override void OnUpdate()
        {
            if (isAdd)
            {
                time.value += Time.deltaTime;
            }
            else
            {
                time.value -= Time.deltaTime;
            }
        }
        public BBParameter<float> time;
        public bool isAdd = true;
    }
}
