// Stand-in for the game engine (UnityEngine), not the engine itself: the host's part that the
// engine keeps inside itself. Engine is the stand-in's own class: the scene table (scene name ->
// the code that builds that scene's objects, as a scene file would), Step to run one frame and
// Reset to start clean. It calls Awake, Start and Update by reflection and runs coroutines and
// Invoke on scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double at;
            public int frame;
            public bool stopped;
        }

        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
            public int frame;
        }

        // Frame times add up in floats; a wait this close to its end is over.
        const double Epsilon = 1e-4;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static double now;
        internal static int frame;
        static string pending;

        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // The scene loaded last.
        public static string scene { get; private set; }

        public static void Step(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            if (pending != null)
            {
                scene = pending;
                pending = null;
                foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToList())
                {
                    Destroy(go);
                }
                scenes[scene]();
                Debug.Log("Scene loaded: " + scene);
            }
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                if (Live(script))
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.started))
            {
                if (Live(script))
                {
                    script.Call("Update");
                }
            }
            foreach (Coroutine c in coroutines.Where(c => c.frame < frame && now + Epsilon >= c.at).ToList())
            {
                if (!c.stopped)
                {
                    Run(c);
                }
            }
            foreach (Pending p in invokes.Where(p => p.frame < frame && now + Epsilon >= p.at).ToList())
            {
                if (invokes.Remove(p))
                {
                    p.owner.Call(p.method);
                }
            }
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                Destroy(go);
            }
            coroutines.Clear();
            invokes.Clear();
            scenes.Clear();
            scene = pending = null;
            now = frame = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            Application.openedURL = null;
            Application.quitRequested = false;
        }

        internal static void Load(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pending = sceneName;
        }

        // Runs a coroutine up to its next yield and keeps it while it goes on.
        internal static void Run(Coroutine c)
        {
            bool more = c.routine.MoveNext();
            if (!more || c.stopped || !Live(c.owner, false))
            {
                c.stopped = true;
                coroutines.Remove(c);
                return;
            }
            c.frame = frame;
            c.at = c.routine.Current is WaitForSeconds wait ? now + wait.seconds : now;
            if (!coroutines.Contains(c))
            {
                coroutines.Add(c);
            }
        }

        // A component is added: the inspector's events exist, and Awake runs if its object is active.
        internal static void Added(Component component)
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.FieldType == typeof(UnityEvent) && field.GetValue(component) == null)
                {
                    field.SetValue(component, new UnityEvent());
                }
            }
            if (component is MonoBehaviour script && component.gameObject.activeInHierarchy)
            {
                Awake(script);
            }
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (!was && go.activeInHierarchy)
            {
                Awaken(go);
            }
            if (was && !go.activeInHierarchy)
            {
                StopLost();
            }
        }

        internal static void Destroy(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
            foreach (Transform child in go.transform.children.ToList())
            {
                Destroy(child.gameObject);
            }
            StopLost();
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour script, bool enabledOnly = true)
        {
            return !script.destroyed && (script.enabled || !enabledOnly) && script.gameObject.activeInHierarchy;
        }

        static void Awaken(GameObject go)
        {
            foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToList())
            {
                Awake(script);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Awaken(child.gameObject);
                }
            }
        }

        static void Awake(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                script.Call("Awake");
            }
        }

        // Coroutines stop with a destroyed or deactivated object; Invoke only with a destroyed one.
        static void StopLost()
        {
            foreach (Coroutine c in coroutines.Where(c => !Live(c.owner, false)).ToList())
            {
                c.stopped = true;
                coroutines.Remove(c);
            }
            invokes.RemoveAll(p => p.owner.destroyed);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
