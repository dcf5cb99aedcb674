// Stand-in for Unity's physics, plainly: rigidbodies move by their velocity, and axis-aligned boxes
// that start or stop overlapping send the trigger and collision messages. No gravity, no contact response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public float mass = 1;
        public float drag;
        public float maxAngularVelocity = 7;
        public Vector3 centerOfMass;
        bool sleeping;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            sleeping = false;
            velocity += Change(force, mode);
        }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            sleeping = false;
            angularVelocity += Change(torque, mode);
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }
        Vector3 Change(Vector3 v, ForceMode mode)
        {
            if (mode == ForceMode.Force) return v / mass * Time.fixedDeltaTime;
            if (mode == ForceMode.Acceleration) return v * Time.fixedDeltaTime;
            if (mode == ForceMode.Impulse) return v / mass;
            return v;
        }
        public void Sleep() { sleeping = true; velocity = angularVelocity = Vector3.zero; }
        public void WakeUp() { sleeping = false; }
        public bool IsSleeping() { return sleeping; }

        internal void Step(float dt)
        {
            if (isKinematic || sleeping) return;
            transform.position += velocity * dt;
            if (angularVelocity != Vector3.zero) transform.rotation = Quaternion.Euler(angularVelocity * dt * Mathf.Rad2Deg) * transform.rotation;
            velocity = velocity * Math.Max(0, 1 - drag * dt);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }
        internal virtual Vector3 WorldCenter { get { return transform.position; } }
        internal virtual Vector3 WorldSize { get { return transform.lossyScale; } }
        internal bool Overlaps(Collider o)
        {
            Vector3 d = WorldCenter - o.WorldCenter, s = WorldSize, os = o.WorldSize;
            return Math.Abs(d.x) * 2 < Math.Abs(s.x) + Math.Abs(os.x) && Math.Abs(d.y) * 2 < Math.Abs(s.y) + Math.Abs(os.y)
                && Math.Abs(d.z) * 2 < Math.Abs(s.z) + Math.Abs(os.z);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal override Vector3 WorldSize { get { return Vector3.Scale(size, transform.lossyScale); } }
    }

    public class WheelCollider : Collider
    {
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation;
        }
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
    }

    static class Physics
    {
        internal static float pendingFixedTime;
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        internal static void Clear() { touching.Clear(); pendingFixedTime = 0; }

        internal static void Step()
        {
            List<Collider> all = new List<Collider>();
            foreach (GameObject go in Engine.objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.comps.ToArray())
                    {
                        if (c is Rigidbody rb) rb.Step(Time.fixedDeltaTime);
                        if (c is Collider col && col.enabled) all.Add(col);
                    }
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (a.gameObject == b.gameObject || (ra != null && ra == rb) || !a.Overlaps(b)) continue;
                    var pair = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                        b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                    }
                    else if (ra != null || rb != null)
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b }, SendMessageOptions.DontRequireReceiver);
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a }, SendMessageOptions.DontRequireReceiver);
                    }
                }
            foreach (var pair in touching)
            {
                Collider a = pair.Key, b = pair.Value;
                if (now.Contains(pair) || !all.Contains(a) || !all.Contains(b) || !(a.isTrigger || b.isTrigger)) continue;
                a.gameObject.SendMessage("OnTriggerExit", b, SendMessageOptions.DontRequireReceiver);
                b.gameObject.SendMessage("OnTriggerExit", a, SendMessageOptions.DontRequireReceiver);
            }
            touching = now;
        }
    }
}
