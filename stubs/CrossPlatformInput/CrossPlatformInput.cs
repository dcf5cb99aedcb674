// Stands in for Unity Standard Assets' CrossPlatformInput: virtual axes set by on-screen touch buttons.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static CrossPlatformInputManager()
        {
            Engine.OnReset += axes.Clear;
        }

        public static float GetAxis(string name)
        {
            float value;
            axes.TryGetValue(name, out value);
            return value;
        }

        internal static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }
    }

    public class AxisTouchButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public string axisName = "Horizontal";
        public float axisValue = 1;

        /// <summary>
        /// Sets axisValue, then 0, outright here; the Standard Assets button steps toward them by
        /// responseSpeed times frame time.
        /// </summary>
        public void OnPointerDown(PointerEventData data)
        {
            CrossPlatformInputManager.SetAxis(axisName, axisValue);
        }

        public void OnPointerUp(PointerEventData data)
        {
            CrossPlatformInputManager.SetAxis(axisName, 0);
        }
    }
}
