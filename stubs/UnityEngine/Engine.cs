// A stand-in for the Unity engine, not Unity: the host's side of it. It holds the scene builders and
// the live objects, runs a frame (Start once, then Update, then the due invokes and coroutines, then
// the destroys and the scene load), holds the keys and tells whether the game quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public float rate;
        }

        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static string Scene;
        public static bool Quit;
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string pendingScene;
        internal static double now;

        public static void Load(string scene)
        {
            Objects.Clear();
            timers.Clear();
            destroyed.Clear();
            pendingScene = null;
            Scene = scene;
            Scenes[scene]();
        }

        public static void Press(KeyCode key)
        {
            if (Held.Add(key))
            {
                down.Add(key);
            }
        }

        public static void Release(KeyCode key)
        {
            Held.Remove(key);
        }

        public static void Step(float seconds = 1f / 60f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            foreach (var obj in Objects.ToArray())
            {
                foreach (var component in obj.components.ToArray())
                {
                    if (component is MonoBehaviour script && obj.activeInHierarchy)
                    {
                        if (!script.started)
                        {
                            script.started = true;
                            Call(script, "Start");
                        }
                        Call(script, "Update");
                    }
                }
            }
            foreach (var timer in timers.ToArray())
            {
                // A coroutine whose object is inactive waits here until the object is active
                // again, where Unity stops coroutines when their GameObject is deactivated.
                if (timers.Contains(timer) && timer.owner.gameObject.activeInHierarchy && now >= timer.due - 1e-6)
                {
                    if (timer.routine != null)
                    {
                        timers.Remove(timer);
                        Resume(timer.owner, timer.routine);
                    }
                    else
                    {
                        timer.due += timer.rate;
                        Call(timer.owner, timer.method);
                    }
                }
            }
            down.Clear();
            foreach (var obj in destroyed)
            {
                Objects.Remove(obj);
                timers.RemoveAll(t => t.owner.gameObject == obj);
            }
            destroyed.Clear();
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                var wait = routine.Current as WaitForSeconds;
                // A yield of null or of anything other than WaitForSeconds is due at once, so a
                // coroutine started during Update resumes in the same frame's timer pass; Unity
                // resumes it in the next frame.
                timers.Add(new Timer { owner = owner, routine = routine, due = now + (wait == null ? 0 : wait.seconds) });
            }
        }

        static void Call(MonoBehaviour script, string method)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            script.GetType().GetMethod(method, flags, null, Type.EmptyTypes, null)?.Invoke(script, null);
        }
    }
}
