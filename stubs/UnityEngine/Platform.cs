// Stand-in for Unity's services to the scripts: Input (the start presses and lets go), PlayerPrefs
// (a file beside the build), Resources (Assets/Resources beside the build), TextAsset, Application,
// Debug (the console), AudioSource and AudioClip (a sound prints its clip's name), WaitForSeconds
// and RequireComponent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        internal static bool held, wasHeld;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// The device's side: the finger is down (or up) at a point of the screen from now on.
        /// </summary>
        public static void Touch(Vector3 position, bool down)
        {
            mousePosition = position;
            held = down;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && held && !wasHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !held && wasHeld;
        }
    }

    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        /// <summary>
        /// A new start of the program reads the file again.
        /// </summary>
        internal static void Reload()
        {
            prefs = null;
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Prefs.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(path, Prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Resources
    {
        /// <summary>
        /// A TextAsset of Assets/Resources/&lt;path&gt;.txt beside the build; null when there is none.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } : null;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Sound: " + clip.name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Adding the component adds the one it requires first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
