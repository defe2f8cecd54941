// Stand-in for the Unity engine's assets and devices: Resources, TextAsset, Texture2D, Material,
// Shader, AudioClip, AudioSource, Camera, BoxCollider and the immediate-mode GUI. Devices keep
// their state and make no sound or picture.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>A prefab the host registered, else a file under the output's Resources/ folder.</summary>
        public static Object Load(string path)
        {
            GameObject prefab = Engine.Prefab(path);
            if (prefab != null) return prefab;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in new[] { ".xml", ".txt", ".bytes" })
                if (File.Exists(file + ext)) return new TextAsset(File.ReadAllBytes(file + ext)) { name = Path.GetFileName(path) };
            if (File.Exists(file + ".png")) return Texture2D.FromBytes(File.ReadAllBytes(file + ".png"), Path.GetFileName(path));
            if (File.Exists(file + ".wav")) return new AudioClip { name = Path.GetFileName(path) };
            return null;
        }

        public static Object Load(string path, Type type)
        {
            Object found = Load(path);
            return type.IsInstanceOfType(found) ? found : null;
        }

        /// <summary>
        /// Does nothing and returns nothing here, unlike Unity, which unloads assets nothing refers
        /// to any more and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset(byte[] data) { this.data = data; }
        public byte[] bytes { get { return data; } }
        public string text { get { return Encoding.UTF8.GetString(data); } }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>Takes the size from a PNG header; other data gives an empty texture.</summary>
        internal static Texture2D FromBytes(byte[] data, string name)
        {
            bool png = data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            return new Texture2D(png ? BigEndian(data, 16) : 0, png ? BigEndian(data, 20) : 0) { name = name };
        }

        static int BigEndian(byte[] d, int i) { return (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3]; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Gives a new Shader for any name in this stub, unlike Unity, which returns null when no
        /// shader of that name is found.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public Material(Shader shader) { this.shader = shader; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1;
        public float time;
        public bool isPlaying;
        public AudioClip lastOneShot;

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; time = 0; }
        public void PlayOneShot(AudioClip oneShot) { lastOneShot = oneShot; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class BoxCollider : Behaviour
    {
        public Vector3 size = Vector3.one;
    }

    /// <summary>OnGUI controls: a button is pressed when the host pressed its text the frame before.</summary>
    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            Engine.guiDrawing.Add("[" + text + "]");
            return Engine.guiPressed == text;
        }

        public static void Label(Rect position, string text) { Engine.guiDrawing.Add(text); }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options) { return GUI.Button(new Rect(), text); }
        public static void Space(float pixels) { }
        /// <summary>
        /// Ignores the width and returns a blank option here, unlike Unity, where the option fixes
        /// the control's width in the layout.
        /// </summary>
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }
}

namespace UnityEngine.UI
{
    internal static class Namespace { }
}
