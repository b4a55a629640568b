// Stand-in for the Unity player and its scene manager: the scenes are built by name from a table
// that the start fills; each frame runs Start, Update and the coroutines on a clock of 1/60 s a
// frame, then the scene load asked for during it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// What Unity's scene files would hold: each builds its scene's objects.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static string scene { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static int frame;
        static string pending;

        /// <summary>
        /// True while a coroutine runs, a scene load is asked for, or a behaviour has yet to start.
        /// </summary>
        public static bool waiting => pending != null || routines.Count > 0 || behaviours.Any(b => b != null && !b.started && b.gameObject.activeSelf);

        /// <summary>
        /// Starts the program: nothing of an earlier run stays but what PlayerPrefs saved.
        /// </summary>
        public static void Start(string sceneName)
        {
            Unload(true);
            routines.Clear();
            pending = null;
            Input.Touch(new Vector3(), false);
            Input.wasHeld = false;
            PlayerPrefs.Reload();
            Build(sceneName);
        }

        /// <summary>
        /// Takes a prefab out of the world: it is an asset, not an object of a scene.
        /// </summary>
        public static GameObject Asset(GameObject prefab)
        {
            objects.Remove(prefab);
            prefab.transform.children.ForEach(child => Asset(child.gameObject));
            return prefab;
        }

        public static void Frame()
        {
            frame++;
            behaviours.RemoveAll(b => b == null);
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour != null && !behaviour.started && behaviour.gameObject.activeSelf)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour != null && behaviour.started && behaviour.gameObject.activeSelf)
                {
                    Send(behaviour, "Update");
                }
            }
            routines.RemoveAll(r => r.owner == null);
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.owner != null && routine.frame <= frame)
                {
                    Step(routine);
                }
            }
            Input.wasHeld = Input.held;
            if (pending != null)
            {
                string sceneName = pending;
                pending = null;
                Unload(false);
                Build(sceneName);
            }
        }

        internal static void Load(string sceneName)
        {
            if (scenes.ContainsKey(sceneName))
            {
                pending = sceneName;
            }
            else
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the scene table.");
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>
        /// Awake runs once for each behaviour, as soon as its scene is built or its clone made.
        /// </summary>
        internal static void Wake()
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour != null && !behaviour.awake)
                {
                    behaviour.awake = true;
                    Send(behaviour, "Awake");
                }
            }
        }

        static void Build(string sceneName)
        {
            scene = sceneName;
            scenes[sceneName]();
            Wake();
        }

        /// <summary>
        /// Destroys the objects of the scene, and with all those kept by DontDestroyOnLoad too.
        /// </summary>
        static void Unload(bool all)
        {
            foreach (GameObject go in objects.ToArray())
            {
                Transform root = go.transform;
                while (root.parent != null)
                {
                    root = root.parent;
                }
                if (all || !root.gameObject.persistent)
                {
                    Object.Destroy(go);
                }
            }
        }

        /// <summary>
        /// Runs a coroutine to its next yield; a WaitForSeconds sets the frame it goes on at.
        /// </summary>
        static void Step(Routine routine)
        {
            if (!Catch(() => routine.steps.MoveNext()))
            {
                routines.Remove(routine);
                return;
            }
            float seconds = routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0f;
            routine.frame = frame + Math.Max(1, (int)Math.Ceiling(seconds * 60f - 0.001f));
        }

        static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                Catch(() => method.Invoke(behaviour, null) == null);
            }
        }

        /// <summary>
        /// As in Unity, a script's exception is logged and the player goes on.
        /// </summary>
        static bool Catch(Func<bool> call)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                Debug.LogError((e as TargetInvocationException)?.InnerException ?? e);
                return false;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is built at the end of the frame; an unknown name logs an error.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }
    }
}
