// Stand-in for the Unity engine (UnityEngine): time, input, screen, camera, application, debug
// output, resources and asset bundles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Host.time; } }
        public static float deltaTime { get { return Host.FixedStep; } }
        public static float realtimeSinceStartup { get { return (float)Host.realTime; } }
    }

    public enum KeyCode { None, A, D, Z, LeftArrow, RightArrow }

    public static class Input
    {
        /// <summary>
        /// Only button 0 is ever reported; any other button always gives false here, unlike Unity,
        /// which reads each mouse button.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Host.mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseReleased; }
        public static Vector3 mousePosition { get { return Host.mousePosition; } }
        public static bool GetKey(KeyCode key) { return Host.keysHeld.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Host.keysReleased.Contains(key); }
    }

    public static class Screen
    {
        public static int width { get { return Host.screenWidth; } }
        public static int height { get { return Host.screenHeight; } }
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, WebGLPlayer }

    public static class Application
    {
        /// <summary>
        /// This always gives Android, whatever machine runs the tests; Unity reports the platform
        /// the player actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string persistentDataPath { get { return Host.persistentDataPath; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            // Only TextAsset is loaded here, read from a .json file under Resources beside the
            // program; any other type, or a missing file, gives null. Unity loads any asset type
            // from the project's Resources folders.
            if (typeof(T) != typeof(TextAsset) || !File.Exists(file)) return null;
            return new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }

    /// <summary>A placeholder asset read from a bundle: it has a name and nothing else.</summary>
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }
    }
    public class AssetBundleManifest : Object { }

    /// <summary>A bundle file is a text file naming one asset a line.</summary>
    public class AssetBundle : Object
    {
        readonly List<string> assetNames = new List<string>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) return null;
            var bundle = new AssetBundle { name = Path.GetFileName(path) };
            foreach (string line in File.ReadAllLines(path))
                if (line.Trim().Length > 0) bundle.assetNames.Add(line.Trim());
            return bundle;
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return new AssetBundleCreateRequest(path, Host.frame);
        }
        public T LoadAsset<T>(string assetName) where T : Object
        {
            if (!assetNames.Contains(assetName)) return null;
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = assetName;
            return asset;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public virtual bool isDone { get { return true; } }
    }
    public class AssetBundleCreateRequest : AsyncOperation
    {
        readonly string path;
        readonly long startFrame;
        AssetBundle bundle;
        internal AssetBundleCreateRequest(string path, long frame) { this.path = path; startFrame = frame; }
        public override bool isDone { get { return Host.frame > startFrame; } }
        public AssetBundle assetBundle
        {
            get
            {
                if (!isDone) return null;
                return bundle ?? (bundle = AssetBundle.LoadFromFile(path));
            }
        }
    }
}
