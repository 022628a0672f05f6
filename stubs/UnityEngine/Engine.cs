// Stand-in for the Unity engine's services and components, which are not here: saved prefs, the
// player settings, input, assets under Resources, the Animator, the renderer's blend shapes and
// materials, and audio, whose speaker is standard output.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    /// <summary>
    /// Values live only in this dictionary while the process runs and are never written to disk,
    /// unlike Unity, whose PlayerPrefs persist between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private static T Get<T>(string key, T defaultValue)
        {
            object value;
            if (values.TryGetValue(key, out value) && value is T)
            {
                return (T)value;
            }
            return defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Get(key, defaultValue);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    // The player settings; the host sets them.
    public static class Application
    {
        /// <summary>
        /// Both are writable here, whereas in Unity these properties are read-only.
        /// </summary>
        public static string identifier = string.Empty;
        public static string productName = string.Empty;
    }

    public struct Touch
    {
        public int fingerId;
        public Vector3 position;
    }

    // The host sets the pointer and the touches.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }

    public static class Resources
    {
        // Any file named path plus an extension under the Resources folder beside this assembly.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0)
            {
                return null;
            }
            // Only the file's presence is checked: the result is a new, empty object of the given
            // type named after the file, unlike Unity, which loads the file's contents.
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public bool isInitialized { get; internal set; }

        // Has no effect until the Animator is initialized.
        public void SetBool(string name, bool value)
        {
            if (isInitialized)
            {
                bools[name] = value;
            }
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }
    }

    public class SkinnedMeshRenderer : Component
    {
        private readonly Dictionary<int, float> blendShapeWeights = new Dictionary<int, float>();
        private Material[] materialSlots = new Material[0];

        // A copy each way, as in Unity.
        public Material[] materials
        {
            get { return (Material[])materialSlots.Clone(); }
            set { materialSlots = (Material[])value.Clone(); }
        }

        public void SetBlendShapeWeight(int index, float value)
        {
            blendShapeWeights[index] = value;
        }

        public float GetBlendShapeWeight(int index)
        {
            float value;
            blendShapeWeights.TryGetValue(index, out value);
            return value;
        }
    }

    public class AudioSource : Behaviour
    {
        private float playingUntil = float.MinValue;

        public AudioClip clip;

        public bool isPlaying
        {
            get { return Time.time < playingUntil; }
        }

        public void Play()
        {
            Sound(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            Sound(clip);
        }

        public void Stop()
        {
            playingUntil = float.MinValue;
        }

        private void Sound(AudioClip played)
        {
            if (played == null)
            {
                return;
            }
            playingUntil = Math.Max(playingUntil, Time.time + played.length);
            Console.WriteLine(name + " plays " + played.name);
        }
    }

    // Its bounds are given in screen space.
    public class Collider : Component
    {
        public Vector3 screenMin;
        public Vector3 screenMax;

        // The first collider on an active object whose bounds hold the screen point.
        internal static Collider FindAt(Vector3 point)
        {
            foreach (Collider collider in GameObject.FindActive<Collider>())
            {
                if (point.x >= collider.screenMin.x && point.x <= collider.screenMax.x && point.y >= collider.screenMin.y && point.y <= collider.screenMax.y)
                {
                    return collider;
                }
            }
            return null;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }
}
