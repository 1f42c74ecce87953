// Stand-in for the Unity engine: bodies, boxes, contacts, rays and cameras. No gravity and no
// collision response: bodies move by their velocity, and overlapping boxes only send messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        private Vector3 force;

        // The mass is 1: the forces given until the next step add to the velocity there.
        public void AddForce(Vector3 f)
        {
            force = force + f;
        }

        internal void Step(float dt)
        {
            velocity = velocity + force * dt;
            force = Vector3.zero;
            transform.position = transform.position + velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        // The box turned by the object's rotation, as the half sizes of the space it takes.
        internal Vector3 Extents()
        {
            Quaternion r = transform.rotation;
            Vector3 ax = r * new Vector3(size.x / 2, 0, 0), ay = r * new Vector3(0, size.y / 2, 0), az = r * new Vector3(0, 0, size.z / 2);
            return new Vector3(
                Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics
    {
        // The pairs of boxes that overlap, and whether they met as a trigger.
        internal static readonly Dictionary<(BoxCollider, BoxCollider), bool> contacts = new Dictionary<(BoxCollider, BoxCollider), bool>();

        internal static void Step(float dt)
        {
            foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
                rb.Step(dt);
            BoxCollider[] boxes = Object.FindObjectsOfType<BoxCollider>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                    Touch(boxes[i], boxes[j]);
            foreach (var pair in new List<(BoxCollider, BoxCollider)>(contacts.Keys))
                if (pair.Item1.destroyed || pair.Item2.destroyed)
                    contacts.Remove(pair);
        }

        private static void Touch(BoxCollider a, BoxCollider b)
        {
            if (a.destroyed || b.destroyed || a.gameObject == b.gameObject
                || (a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null))
                return;
            Vector3 d = a.transform.position - b.transform.position, ea = a.Extents(), eb = b.Extents();
            bool overlap = Math.Abs(d.x) < ea.x + eb.x && Math.Abs(d.y) < ea.y + eb.y && Math.Abs(d.z) < ea.z + eb.z;
            bool met = contacts.TryGetValue((a, b), out bool trigger);
            if (overlap && !met)
            {
                trigger = a.isTrigger || b.isTrigger;
                contacts[(a, b)] = trigger;
                if (trigger)
                {
                    Send(a.gameObject, "OnTriggerEnter", b);
                    Send(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                    Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                }
            }
            else if (!overlap && met)
            {
                // A solid contact that ends sends nothing here, where Unity sends OnCollisionExit;
                // no Stay message is ever sent either.
                contacts.Remove((a, b));
                if (trigger)
                {
                    Send(a.gameObject, "OnTriggerExit", b);
                    Send(b.gameObject, "OnTriggerExit", a);
                }
            }
        }

        private static void Send(GameObject target, string message, object argument)
        {
            foreach (Component c in target.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed)
                    Engine.Call(c, message, argument);
        }

        // The nearest solid box that the ray enters; trigger boxes are passed through.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                // Unity's Raycast hits trigger colliders too by default
                // (Physics.queriesHitTriggers); this stub never does.
                if (box.isTrigger)
                    continue;
                // The test uses the box's axis-aligned extents, so a turned box is hit over a
                // larger space than the turned box Unity tests.
                Vector3 c = box.transform.position, e = box.Extents();
                // enter starts at 0, so a box around the ray's origin is hit at distance 0;
                // Unity's Raycast skips colliders the ray starts inside.
                float enter = 0, leave = float.MaxValue;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { c.x - e.x, c.y - e.y, c.z - e.z }, hi = { c.x + e.x, c.y + e.y, c.z + e.z };
                for (int k = 0; k < 3 && enter <= leave; k++)
                {
                    if (Math.Abs(dir[k]) < 1e-9f)
                    {
                        if (o[k] < lo[k] || o[k] > hi[k])
                            enter = float.MaxValue;
                        continue;
                    }
                    float t1 = (lo[k] - o[k]) / dir[k], t2 = (hi[k] - o[k]) / dir[k];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter <= leave && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    // A perspective camera, 60 degrees high, on a 1032 by 600 screen with its origin bottom left.
    public class Camera : Behaviour
    {
        public const float ScreenWidth = 1032, ScreenHeight = 600;
        private static readonly float tanHalf = (float)Math.Tan(Math.PI / 6), aspect = ScreenWidth / ScreenHeight;

        public static Camera main
        {
            get { return Array.Find(Object.FindObjectsOfType<Camera>(), c => c.enabled && c.gameObject.tag == "MainCamera"); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var local = new Vector3((position.x / ScreenWidth * 2 - 1) * tanHalf * aspect, (position.y / ScreenHeight * 2 - 1) * tanHalf, 1);
            return new Ray(transform.position, (transform.rotation * local).normalized);
        }

        // For the host: where a point of the world shows on the screen, and how far ahead it is.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((local.x / local.z / (tanHalf * aspect) + 1) / 2 * ScreenWidth, (local.y / local.z / tanHalf + 1) / 2 * ScreenHeight, local.z);
        }
    }
}
