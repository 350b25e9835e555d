// Stand-in for the Unity engine: the host that builds scenes and runs the frame loop (what the Unity player does).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        private sealed class Scene
        {
            public int Index;
            public string Name;
            public Action Build;
        }

        private sealed class PendingDestroy
        {
            public Object Target;
            public double Due;
        }

        private static readonly List<Scene> Scenes = new List<Scene>();
        private static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<PendingDestroy> Destroys = new List<PendingDestroy>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static bool _building;
        private static int _pendingScene = -1;

        private const float FrameTime = 1f / 30f;

        internal static int FrameCount;
        internal static double GameTime;

        public static string SceneName { get; private set; }

        public static int SceneIndex { get; private set; } = -1;

        public static bool QuitRequested { get; internal set; }

        public static event Action<string> Logged;

        public static IEnumerable<GameObject> SceneObjects
        {
            get { return Objects.FindAll(go => go.IsAlive); }
        }

        public static void RegisterScene(int index, string name, Action build)
        {
            Scenes.RemoveAll(s => s.Index == index || s.Name == name);
            Scenes.Add(new Scene { Index = index, Name = name, Build = build });
        }

        public static void LoadScene(string name)
        {
            Scene scene = Scenes.Find(s => s.Name == name);
            if (scene == null)
            {
                throw new InvalidOperationException("No scene registered with the name " + name);
            }
            Load(scene);
        }

        internal static void RequestScene(int index)
        {
            if (Scenes.Find(s => s.Index == index) == null)
            {
                throw new InvalidOperationException("No scene registered with the index " + index);
            }
            _pendingScene = index;
        }

        private static void Load(Scene scene)
        {
            _pendingScene = -1;
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.IsAlive && go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            Objects.Clear();
            Destroys.Clear();
            Coroutines.Clear();
            Animator.Pending.Clear();
            Physics.Contacts.Clear();
            SceneName = scene.Name;
            SceneIndex = scene.Index;
            _building = true;
            try
            {
                scene.Build();
            }
            finally
            {
                _building = false;
            }
            foreach (GameObject go in Objects.ToArray())
            {
                AwakeObject(go);
            }
        }

        /// <summary>
        /// Each frame here lasts exactly 1/30 s and runs exactly one FixedUpdate. In Unity,
        /// deltaTime varies and FixedUpdate may run zero or several times per frame. LateUpdate is
        /// never sent by this loop.
        /// </summary>
        public static void Frame()
        {
            FrameCount++;
            GameTime += FrameTime;
            Time.deltaTime = FrameTime;
            Input.BeginFrame();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.Started && Runs(b))
                {
                    b.Started = true;
                    b.Send("Start");
                }
            }
            SendAll("FixedUpdate");
            Physics.Step();
            SendAll("Update");
            foreach (Coroutine c in Coroutines.ToArray())
            {
                if (c.OwnerGone)
                {
                    Coroutines.Remove(c);
                }
                else if (c.Due && !c.Step())
                {
                    Coroutines.Remove(c);
                }
            }
            Animator.FireDue();
            foreach (PendingDestroy d in Destroys.ToArray())
            {
                if (d.Due <= GameTime + 1e-6)
                {
                    Destroys.Remove(d);
                    DestroyNow(d.Target);
                }
            }
            // OnGUI is sent once per frame here. Unity calls it once or more each frame, once for
            // each GUI event.
            SendAll("OnGUI");
            if (_pendingScene >= 0)
            {
                int index = _pendingScene;
                Load(Scenes.Find(s => s.Index == index));
            }
            Input.EndFrame();
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Frame();
            }
        }

        public static void PressKey(KeyCode key)
        {
            Input.PendingKeys.Add(key);
        }

        public static void SetMouse(bool held, Vector3 position)
        {
            Input.PendingHeld = held;
            Input.PendingPosition = position;
        }

        public static void Reset()
        {
            foreach (GameObject go in Objects)
            {
                go.Destroyed = true;
            }
            Objects.Clear();
            Destroys.Clear();
            Coroutines.Clear();
            Animator.Pending.Clear();
            Physics.Contacts.Clear();
            Physics.Ignored.Clear();
            Input.Clear();
            PlayerPrefs.Forget();
            AudioListener.volume = 1f;
            _pendingScene = -1;
            SceneName = null;
            SceneIndex = -1;
            QuitRequested = false;
        }

        public static GameObject MakePrefab(GameObject go)
        {
            go.IsAsset = true;
            Objects.Remove(go);
            foreach (Transform child in go.transform)
            {
                MakePrefab(child.gameObject);
            }
            return go;
        }

        internal static void Log(string line)
        {
            if (Logged != null)
            {
                Logged(line);
            }
        }

        internal static void Register(GameObject go)
        {
            Objects.Add(go);
        }

        // A freshly cloned tree joins the scene; its active behaviours wake at once (or after the scene is built).
        internal static void Introduce(GameObject root)
        {
            Objects.Add(root);
            foreach (Transform child in root.transform)
            {
                Introduce(child.gameObject);
            }
            if (root.transform.parent == null)
            {
                AwakeTree(root);
            }
        }

        // Awake for every behaviour of an active scene object and its children that has not had it yet.
        internal static void AwakeTree(GameObject go)
        {
            if (_building || go.IsAsset || !go.activeInHierarchy)
            {
                return;
            }
            AwakeObject(go);
            foreach (Transform child in go.transform)
            {
                AwakeTree(child.gameObject);
            }
        }

        private static void AwakeObject(GameObject go)
        {
            foreach (Component component in go.Components.ToArray())
            {
                MonoBehaviour b = component as MonoBehaviour;
                if (b != null && !b.Awoken && go.activeInHierarchy)
                {
                    b.Awoken = true;
                    b.Send("Awake");
                }
            }
        }

        internal static void ScheduleDestroy(Object target, float delay)
        {
            Destroys.Add(new PendingDestroy { Target = target, Due = GameTime + delay });
        }

        private static void DestroyNow(Object target)
        {
            if (!target.IsAlive)
            {
                return;
            }
            GameObject go = target as GameObject;
            if (go == null)
            {
                Component component = (Component)target;
                // Destroying a Transform does nothing here, silently. Unity refuses and logs an
                // error.
                if (component is Transform)
                {
                    return;
                }
                component.gameObject.Components.Remove(component);
                MonoBehaviour b = component as MonoBehaviour;
                if (b != null && b.Awoken)
                {
                    b.Send("OnDestroy");
                }
                component.Destroyed = true;
                return;
            }
            foreach (Transform child in go.transform)
            {
                DestroyNow(child.gameObject);
            }
            // Unity sends OnDisable to enabled behaviours before OnDestroy. This stub sends only
            // OnDestroy.
            foreach (Component component in go.Components.ToArray())
            {
                MonoBehaviour b = component as MonoBehaviour;
                if (b != null && b.Awoken)
                {
                    b.Send("OnDestroy");
                }
                component.Destroyed = true;
            }
            go.Destroyed = true;
            go.transform.AttachRaw(null);
            Objects.Remove(go);
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in Objects.ToArray())
            {
                foreach (Component component in go.Components)
                {
                    if (component is MonoBehaviour)
                    {
                        all.Add((MonoBehaviour)component);
                    }
                }
            }
            return all;
        }

        // Whether a behaviour gets its messages now: alive, enabled, on an active object, awake.
        internal static bool Runs(MonoBehaviour b)
        {
            return b.IsAlive && b.enabled && b.Awoken && b.gameObject.activeInHierarchy;
        }

        private static void SendAll(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.Started && Runs(b))
                {
                    b.Send(method);
                }
            }
        }
    }
}
