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
        // A coroutine (routine) or a pending Invoke (method), due at a time in a later frame.
        internal class Job
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public double at;
            public int frame;
        }

        // Frame times add up in floats; a wait this close to its end is over.
        const double Epsilon = 1e-4;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Job> jobs = new List<Job>();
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
                objects.Where(o => o.transform.parent == null && !o.keep).ToList().ForEach(Destroy);
                scenes[scene]();
                Debug.Log("Scene loaded: " + scene);
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started && Live(script, true))
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started && Live(script, true))
                {
                    script.Call("Update");
                }
            }
            foreach (Job job in jobs.Where(j => j.frame < frame && now + Epsilon >= j.at).ToList())
            {
                // A job stopped by an earlier one this frame is gone from the list.
                if (!jobs.Remove(job))
                {
                    continue;
                }
                if (job.routine != null)
                {
                    Run(job);
                }
                else
                {
                    job.owner.Call(job.method);
                }
            }
        }

        public static void Reset()
        {
            objects.ToList().ForEach(Destroy);
            jobs.Clear();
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
            if (scenes.ContainsKey(sceneName))
            {
                pending = sceneName;
            }
            else
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            jobs.Add(new Job { owner = owner, method = method, at = now + delay, frame = frame });
        }

        // Runs a coroutine up to its next yield and keeps it while it goes on.
        internal static void Run(Job job)
        {
            if (job.routine.MoveNext() && Live(job.owner, false))
            {
                job.frame = frame;
                job.at = job.routine.Current is WaitForSeconds wait ? now + wait.seconds : now;
                jobs.Add(job);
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
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            objects.Remove(go);
            go.transform.parent?.children.Remove(go.transform);
            go.transform.children.ToList().ForEach(child => Destroy(child.gameObject));
            StopLost();
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour script, bool enabledOnly)
        {
            return !script.destroyed && (script.enabled || !enabledOnly) && script.gameObject.activeInHierarchy;
        }

        static void Awaken(GameObject go)
        {
            go.components.OfType<MonoBehaviour>().ToList().ForEach(Awake);
            go.transform.children.Where(c => c.gameObject.activeInHierarchy).ToList().ForEach(c => Awaken(c.gameObject));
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
            jobs.RemoveAll(j => j.owner.destroyed || j.routine != null && !j.owner.gameObject.activeInHierarchy);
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
