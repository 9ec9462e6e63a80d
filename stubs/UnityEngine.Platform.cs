/*
 * Stand-in for the game engine's platform services (UnityEngine: Application, PlayerPrefs,
 * SystemInfo, Handheld, Screen, Time, Input, Debug, Resources, Collider, Rigidbody). No phone is
 * rebuilt: settings UNITY_PLATFORM and UNITY_DATA choose the platform and the data folder, the
 * screen is 1920 x 1080, a frame lasts 1/30 s, input is what the player sets for one frame, and
 * what a user would see or hear outside the app (a web page, a movie) is printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        WebGLPlayer = 17
    }

    public static class Application
    {
        /// <summary>Raised by Quit; the player ends on it.</summary>
        public static event Action quitting;

        /// <summary>From the setting UNITY_PLATFORM (a RuntimePlatform name); Android when unset.</summary>
        public static RuntimePlatform platform
        {
            get
            {
                string value = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
                return string.IsNullOrEmpty(value) ? RuntimePlatform.Android : (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), value, true);
            }
        }

        /// <summary>From the setting UNITY_DATA; a folder under the user's home when unset.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ar-player");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("[url] " + url);
        }

        public static void Quit()
        {
            Debug.Log("[quit]");
            if (quitting != null)
            {
                quitting();
            }
        }
    }

    /// <summary>Kept in a file in persistentDataPath, so values last from run to run.</summary>
    public static class PlayerPrefs
    {
        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, string> Read()
        {
            string path = FilePath;
            return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        }

        public static string GetString(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> all = Read();
            all[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(all));
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }
    }

    public static class SystemInfo
    {
        /// <summary>Stable on one machine: a hash of the machine's and the user's names.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput
    }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("[movie] " + path);
            return true;
        }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }

        public static float deltaTime
        {
            get { return 1f / 30f; }
        }

        public static float time
        {
            get { return frameCount / 30f; }
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public enum TouchPhase
    {
        Began,
        Moved
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>What the player sets for one frame: a key, mouse buttons, axes and touches.</summary>
    public static class Input
    {
        public static KeyCode keyDown;
        public static bool[] mouseButtons = new bool[3];
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == keyDown;
        }

        public static bool GetMouseButton(int button)
        {
            return mouseButtons[button];
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        /// <summary>Clears what was set for the frame that has run.</summary>
        public static void Reset()
        {
            keyDown = KeyCode.None;
            mouseButtons = new bool[3];
            axes.Clear();
            touches = new Touch[0];
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("[error] " + message);
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>The host's side: registers an asset under a path; an object becomes a prefab,
        /// outside any scene.</summary>
        public static void Register(string path, Object asset)
        {
            GameObject prefab = asset as GameObject;
            if (prefab != null)
            {
                foreach (GameObject o in Engine.Subtree(prefab))
                {
                    o.isAsset = true;
                    Engine.objects.Remove(o);
                }
            }
            assets[path] = asset;
        }

        public static Object Load(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset : null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public class Collider : Component
    {
    }

    public sealed class Rigidbody : Component
    {
        public bool freezeRotation;
    }
}
