// Stand-in for the engine (UnityEngine): only the members the plugin calls, with no rendering or sound output.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { DontUnloadUnusedAsset = 32 }

    public class Object
    {
        public string name { get; set; }
        public HideFlags hideFlags { get; set; }
        public override string ToString() => $"{name} ({GetType().FullName})";
    }

    public class GameObject : Object
    {
        private static readonly List<GameObject> scene = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public Transform transform { get; internal set; }
        public bool activeSelf { get; private set; } = true;

        internal static IEnumerable<Transform> roots => scene.Select(o => o.transform).Where(t => t.parent == null);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component
        {
            T component = (T)Activator.CreateInstance(typeof(T), true);
            component.gameObject = this;
            components.Add(component);
            // Only Awake runs here, unlike Unity, which also runs OnEnable and later Start and
            // Update, so callers invoke those themselves.
            typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
            return component;
        }

        public T GetComponent<T>() where T : Component => transform as T ?? components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// The Transform is not in this list, unlike Unity, where GetComponents&lt;Component&gt;
        /// includes it.
        /// </summary>
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get => parentTransform;
            // Unity's parent setter keeps the world position by changing localPosition; this stub
            // only relinks the child list and leaves localPosition as it was.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        // "/Name" looks among the scene's top-level objects, "Name" among this transform's children.
        public Transform Find(string n) =>
            (n.StartsWith("/") ? GameObject.roots : children).FirstOrDefault(t => t.gameObject.name == n.TrimStart('/'));

        // Rotation isn't modelled: nothing here draws.
        public void Rotate(float xAngle, float yAngle, float zAngle) { }
    }

    public class RectTransform : Transform { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public int width { get; }
        public int height { get; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot is ignored and the sprite gets no name, unlike Unity, which stores the pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class AudioClip : Object { }

    public class AudioSource : MonoBehaviour
    {
        public float volume { get; set; } = 1f;
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set, since no clip length is modelled, unlike Unity, where it
        /// turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
    }

    public static class Time
    {
        // Set by what plays the engine's part, once a frame.
        public static float deltaTime { get; set; }
        public static int frameCount { get; set; }
    }

    // The stand-in's bundle is a zip archive whose entry names are the asset names.
    public class AssetBundle : Object
    {
        private readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>();

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
                return null;
            AssetBundle bundle = new AssetBundle();
            using ZipArchive archive = ZipFile.OpenRead(path);
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                using MemoryStream data = new MemoryStream();
                using (Stream stream = entry.Open())
                    stream.CopyTo(data);
                bundle.entries[entry.FullName] = data.ToArray();
            }
            return bundle;
        }

        public Object LoadAsset(string name)
        {
            if (!entries.TryGetValue(name, out byte[] data))
                return null;
            Object asset = Path.GetExtension(name) switch
            {
                // A PNG's IHDR chunk holds its width and height at bytes 16 and 20.
                ".png" => new Texture2D(BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20))),
                ".wav" => new AudioClip(),
                _ => null
            };
            if (asset != null)
                asset.name = Path.GetFileNameWithoutExtension(name);
            return asset;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);

        // The engine gives a UI object a RectTransform in place of its Transform.
        private void Awake()
        {
            Transform old = transform;
            gameObject.transform = new RectTransform { gameObject = gameObject, parent = old.parent };
            old.parent = null;
        }
    }
}
