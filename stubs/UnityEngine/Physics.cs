// Stand-in for the Unity engine: box colliders, trigger and collision messages, the layer collision matrix.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        internal Collision(Collider other)
        {
            collider = other;
        }

        public Collider collider { get; private set; }
    }

    public static class Physics
    {
        internal static readonly HashSet<long> Ignored = new HashSet<long>();
        internal static readonly Dictionary<long, Collider[]> Contacts = new Dictionary<long, Collider[]>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            Ignored.Add(Key(layer1, layer2));
        }

        // Once a frame: overlapping boxes (size centred on the world position) of active objects send
        // OnTriggerEnter/Stay/Exit when either is a trigger, OnCollisionEnter when neither is, to both objects.
        internal static void Step()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject go in Host.SceneObjects)
            {
                if (go.activeInHierarchy)
                {
                    foreach (Component component in go.Components)
                    {
                        if (component is Collider)
                        {
                            colliders.Add((Collider)component);
                        }
                    }
                }
            }
            Vector3[] positions = new Vector3[colliders.Count];
            for (int i = 0; i < colliders.Count; i++)
            {
                // These boxes ignore the transform's rotation and scale. Unity's BoxCollider is
                // rotated and scaled with its transform.
                positions[i] = colliders[i].transform.position;
            }
            Dictionary<long, Collider[]> now = new Dictionary<long, Collider[]>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    if (a.gameObject != b.gameObject && !Ignored.Contains(Key(a.gameObject.layer, b.gameObject.layer))
                        && Overlap(a.size, positions[i], b.size, positions[j]))
                    {
                        now[Key(a.Id, b.Id)] = new Collider[] { a, b };
                    }
                }
            }
            foreach (KeyValuePair<long, Collider[]> pair in now)
            {
                Collider a = pair.Value[0];
                Collider b = pair.Value[1];
                bool entered = !Contacts.ContainsKey(pair.Key);
                if (a.isTrigger || b.isTrigger)
                {
                    string message = entered ? "OnTriggerEnter" : "OnTriggerStay";
                    Send(a, message, b);
                    Send(b, message, a);
                }
                else if (entered)
                {
                    Send(a, "OnCollisionEnter", new Collision(b));
                    Send(b, "OnCollisionEnter", new Collision(a));
                }
            }
            foreach (KeyValuePair<long, Collider[]> pair in Contacts)
            {
                Collider a = pair.Value[0];
                Collider b = pair.Value[1];
                if (!now.ContainsKey(pair.Key) && (a.isTrigger || b.isTrigger) && Present(a) && Present(b))
                {
                    Send(a, "OnTriggerExit", b);
                    Send(b, "OnTriggerExit", a);
                }
            }
            Contacts.Clear();
            foreach (KeyValuePair<long, Collider[]> pair in now)
            {
                Contacts[pair.Key] = pair.Value;
            }
        }

        private static bool Overlap(Vector3 sa, Vector3 pa, Vector3 sb, Vector3 pb)
        {
            return Math.Abs(pa.x - pb.x) < (sa.x + sb.x) / 2f
                && Math.Abs(pa.y - pb.y) < (sa.y + sb.y) / 2f
                && Math.Abs(pa.z - pb.z) < (sa.z + sb.z) / 2f;
        }

        private static bool Present(Collider c)
        {
            return c.IsAlive && c.gameObject.activeInHierarchy;
        }

        private static void Send(Collider to, string message, object argument)
        {
            foreach (Component component in to.gameObject.Components.ToArray())
            {
                MonoBehaviour b = component as MonoBehaviour;
                if (b != null && Present(to) && Host.Runs(b))
                {
                    b.Send(message, argument);
                }
            }
        }

        private static long Key(int first, int second)
        {
            return first < second ? ((long)first << 32) | (uint)second : ((long)second << 32) | (uint)first;
        }
    }
}
