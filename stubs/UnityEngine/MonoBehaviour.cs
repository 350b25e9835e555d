// Stand-in for the Unity engine: MonoBehaviour, coroutines and the messages Unity calls by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            if (coroutine.Step())
            {
                Host.Coroutines.Add(coroutine);
            }
            return coroutine;
        }

        private static readonly Dictionary<string, MethodInfo> Methods = new Dictionary<string, MethodInfo>();

        // Calls the message `method` if this behaviour's class (or a base class) declares it; true when it did.
        internal bool Send(string method, params object[] args)
        {
            MethodInfo info = Find(GetType(), method);
            if (info == null)
            {
                return false;
            }
            object result;
            try
            {
                result = info.Invoke(this, info.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs an exception thrown from a message and goes on with the other
                // behaviours. This stub rethrows it, which ends the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator)
            {
                StartCoroutine((IEnumerator)result);
            }
            return true;
        }

        private static MethodInfo Find(Type type, string method)
        {
            string key = type.FullName + ":" + method;
            MethodInfo info;
            if (!Methods.TryGetValue(key, out info))
            {
                for (Type t = type; info == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public
                        | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (candidate.Name == method && candidate.GetParameters().Length <= 1)
                        {
                            info = candidate;
                            break;
                        }
                    }
                }
                Methods[key] = info;
            }
            return info;
        }
    }

    public sealed class Coroutine
    {
        private readonly MonoBehaviour _owner;
        private readonly IEnumerator _routine;
        private double _resumeAt;
        private int _steppedFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _routine = routine;
        }

        internal bool OwnerGone
        {
            get { return !_owner.IsAlive || !_owner.gameObject.activeInHierarchy; }
        }

        internal bool Due
        {
            get { return Host.FrameCount > _steppedFrame && Host.GameTime >= _resumeAt - 1e-6; }
        }

        // Runs the routine to its next yield; false when it has finished.
        internal bool Step()
        {
            _steppedFrame = Host.FrameCount;
            if (!_routine.MoveNext())
            {
                return false;
            }
            // Any yielded value other than WaitForSeconds, including a nested Coroutine, resumes
            // after one frame here. Unity waits for a yielded Coroutine to finish.
            WaitForSeconds wait = _routine.Current as WaitForSeconds;
            _resumeAt = Host.GameTime + (wait == null ? 0f : wait.Seconds);
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute()
        {
        }

        public SpaceAttribute(float height)
        {
        }
    }
}
