// Stand-in for the Unity engine, written for this project's scripts: the engine's own loop (Engine:
// play a frame, clear the scene, press a key) and the static services the scripts call (Time,
// Input, Application, PlayerPrefs, Debug, Random, Handheld), WaitForSeconds and the attributes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Coroutines here are kept apart from their behaviours: unlike Unity, destroying or
        /// deactivating the object does not stop them; only Clear does.
        /// </summary>
        static readonly List<(IEnumerator routine, float due)> routines = new List<(IEnumerator routine, float due)>();
        static float time;

        /// <summary>Plays one frame: Start once on each active behaviour before its first Update,
        /// then Update on each, then the coroutines that are due.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.scene.FindAll(go => go.activeInHierarchy))
            {
                live.AddRange(go.components.OfType<MonoBehaviour>().Where(behaviour => behaviour.enabled));
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in live)
            {
                if (behaviour.gameObject.activeInHierarchy && GameObject.scene.Contains(behaviour.gameObject))
                {
                    Call(behaviour, "Update");
                }
            }
            foreach ((IEnumerator routine, float due) waiting in routines.ToArray())
            {
                if (waiting.due <= time)
                {
                    routines.Remove(waiting);
                    Resume(waiting.routine);
                }
            }
            Input.pressed.Clear();
        }

        /// <summary>Empties the scene, the coroutines and the frame state.</summary>
        public static void Clear()
        {
            GameObject.scene.Clear();
            routines.Clear();
            Input.pressed.Clear();
            time = 0f;
            Application.loadedLevelName = null;
            Handheld.vibrations = 0;
        }

        /// <summary>The key reads as pressed during the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.pressed.Add(key);
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // A yield of anything but WaitForSeconds, null included, is due at once, so a
                // routine started from Update resumes in that same frame, where Unity resumes it
                // on the next.
                routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
        }

        internal static void Call(Component target, string method, params object[] args)
        {
            MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            found?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }
    }

    public static class Application
    {
        /// <summary>The level last asked for.</summary>
        public static string loadedLevelName;

        /// <summary>
        /// Only records the name; unlike Unity, the current scene's objects stay and keep running.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, unlike Unity's PlayerPrefs, which persist between runs;
        /// Engine.Clear leaves these values in place.
        /// </summary>
        static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return saved.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return saved.TryGetValue(key, out object value) && value is float number ? number : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            saved[key] = value;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>From min up to, not including, max.</summary>
        public static int Range(int min, int max)
        {
            return source.Next(min, max);
        }
    }

    public static class Handheld
    {
        /// <summary>How many vibrations were asked for.</summary>
        public static int vibrations;

        public static void Vibrate()
        {
            vibrations++;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : System.Attribute
    {
        public readonly System.Type type;

        public RequireComponent(System.Type type)
        {
            this.type = type;
        }
    }
}
