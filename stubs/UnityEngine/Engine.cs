// Stand-in for the Unity engine: the player loop, scenes, input, time, logging and preferences.
// Engine is the host's handle on it (scenes built in code, frames, a new launch); the other
// classes keep the members of Unity's that the game calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        internal static float time;
        internal static string activeScene = string.Empty;

        /// <summary>
        /// The host's scenes by name; SceneManager.LoadScene builds one by calling it.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// One frame: time moves on, the keys are down for this frame only, Update runs on each
        /// active behaviour, then each coroutine whose wait is over goes on.
        /// </summary>
        public static void Frame(float deltaTime, params string[] keys)
        {
            time += deltaTime;
            keysDown.UnionWith(keys);
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Call(behaviour, "Update");
            }
            keysDown.Clear();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                {
                    if (coroutine.resumeAt <= time && behaviour.coroutines.Contains(coroutine))
                    {
                        coroutine.Step(behaviour);
                    }
                }
            }
        }

        /// <summary>
        /// A new launch of the application: no objects, scene handlers or time are left, and the
        /// preferences are read again from their file.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Object.Destroy(go);
            }
            SceneManager.Clear();
            PlayerPrefs.values = null;
            time = 0;
            activeScene = string.Empty;
        }

        internal static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.isActiveAndEnabled && !b.destroyed);
        }

        internal static void Remove(GameObject go)
        {
            foreach (GameObject child in objects.Where(o => o.transform.IsChildOf(go.transform)).ToArray())
            {
                objects.Remove(child);
                child.destroyed = true;
                child.components.ForEach(c => c.destroyed = true);
            }
        }

        /// <summary>
        /// Calls a method by name, private ones too; an exception in it is logged, as the engine
        /// does. False where the behaviour has no such method.
        /// </summary>
        internal static bool Call(MonoBehaviour target, string methodName, object argument = null)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, AnyInstance);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            return true;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Sends OnApplicationQuit to the active behaviours, then writes the preferences.
        /// </summary>
        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in Engine.Behaviours())
            {
                Engine.Call(behaviour, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) => Engine.keysDown.Contains(name);
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Kept in memory and written to the file at path on Save, one "key type value" line each.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Where the preferences outlive the process; a setting of the host.
        /// </summary>
        public static string path = "PlayerPrefs.txt";
        internal static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    foreach (string[] line in File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')) : new string[0][])
                    {
                        values[line[0]] = line[1] == "i" ? int.Parse(line[2], CultureInfo.InvariantCulture)
                            : line[1] == "f" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
                    }
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static int GetInt(string key) => Values.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out object value) && value is float f ? f : 0f;
        public static string GetString(string key) => Values.TryGetValue(key, out object value) && value is string s ? s : string.Empty;
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
                + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Clear() => sceneLoaded = null;

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };

        /// <summary>
        /// Removes the objects not kept by DontDestroyOnLoad, builds the scene, then raises
        /// sceneLoaded.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject go in Engine.objects.Where(o => !o.transform.root.gameObject.kept).ToArray())
            {
                Object.Destroy(go);
            }
            Engine.activeScene = sceneName;
            Engine.scenes[sceneName]();
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}
