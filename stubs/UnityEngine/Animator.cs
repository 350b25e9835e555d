// Stand-in for the Unity engine: Animator records its parameters; clip events attached by the host fire after a trigger or a bool turned on.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private sealed class TriggerEvent
        {
            public string Trigger;
            public float Delay;
            public string Method;
        }

        internal sealed class DueEvent
        {
            public Animator Owner;
            public string Method;
            public double Due;
        }

        internal static readonly List<DueEvent> Pending = new List<DueEvent>();
        private Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private Dictionary<string, float> _floats = new Dictionary<string, float>();
        private List<TriggerEvent> _events = new List<TriggerEvent>();

        public string LastTrigger { get; private set; }

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
            if (value)
            {
                Schedule(name);
            }
        }

        public bool GetBool(string name)
        {
            bool value;
            return _bools.TryGetValue(name, out value) && value;
        }

        public void SetFloat(string name, float value)
        {
            _floats[name] = value;
        }

        public void SetTrigger(string name)
        {
            LastTrigger = name;
            Schedule(name);
        }

        private void Schedule(string name)
        {
            foreach (TriggerEvent e in _events)
            {
                if (e.Trigger == name)
                {
                    Pending.Add(new DueEvent { Owner = this, Method = e.Method, Due = Host.GameTime + e.Delay });
                }
            }
        }

        // Host-side scene data, as an animation clip's event: `delay` s after SetTrigger(trigger) or SetBool(trigger, true),
        // `method` is called on every MonoBehaviour of this GameObject that has it.
        public void AddTriggerEvent(string trigger, float delay, string method)
        {
            _events.Add(new TriggerEvent { Trigger = trigger, Delay = delay, Method = method });
        }

        // Events whose time has come fire while their animator is enabled; an inactive object drops its clip's events.
        internal static void FireDue()
        {
            foreach (DueEvent e in Pending.ToArray())
            {
                Animator animator = e.Owner;
                if (!animator.IsAlive || !animator.gameObject.activeInHierarchy)
                {
                    Pending.Remove(e);
                }
                else if (e.Due <= Host.GameTime + 1e-6 && animator.enabled)
                {
                    Pending.Remove(e);
                    foreach (Component component in animator.gameObject.Components.ToArray())
                    {
                        MonoBehaviour b = component as MonoBehaviour;
                        if (b != null && b.IsAlive)
                        {
                            b.Send(e.Method);
                        }
                    }
                }
            }
        }
    }
}
