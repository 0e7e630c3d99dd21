// Stand-in for the Unity engine: a plain, small model of the members that the scripts in src/
// call, and of what the example's player loop needs to build scenes, run frames and feed input.
// No rendering, physics or sound: objects, components, transforms and saved preferences only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes a game object and its children from the scene at once.
        /// </summary>
        public static void DestroyImmediate(Object obj)
        {
            // Unlike Unity, which can also destroy a single component, this stub casts to
            // GameObject, so passing a component throws.
            GameObject gameObject = (GameObject)obj;
            foreach (Transform child in gameObject.transform.children.ToList())
            {
                DestroyImmediate(child.gameObject);
            }
            gameObject.transform.parent = null;
            GameObject.scene.Remove(gameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Every object of the loaded scenes in creation order, which is the order frames run them.
        /// </summary>
        public static readonly List<GameObject> scene = new List<GameObject>();

        public bool activeSelf = true;
        public bool keptOnLoad;
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(gameObject => gameObject.name == name && gameObject.activeInHierarchy);
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        /// <summary>
        /// Degrees about each axis, as LeanTween.rotateAround turns them.
        /// </summary>
        public Vector3 eulerAngles;
        public readonly List<Transform> children = new List<Transform>();
        private Transform m_parent;

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                m_parent?.children.Remove(this);
                m_parent = value;
                m_parent?.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(child => child.gameObject.name == name);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y) : this(x, y, 0f)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 up
        {
            get { return new Vector3(0f, 1f, 0f); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public class Texture2D : Object
    {
        public int width;
        public int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Takes the size from a PNG's header (its IHDR chunk); no pixels are decoded.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
            if (data.Length < 24 || !data.Take(8).SequenceEqual(signature))
            {
                return false;
            }
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot };
        }
    }

    public class Material : Object
    {
        public Texture2D mainTexture;
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.TryGetValue(name, out float value) ? value : 0f;
        }
    }

    public class SpriteRenderer : Component
    {
        public Material material = new Material();
        public Sprite sprite;
    }

    public class AudioSource : Component
    {
        public float volume = 1f;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    /// <summary>
    /// The player loop sets the mouse each frame and clears the button flags after it.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown;
        public static bool mouseUp;

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0 can ever read as pressed here, whereas Unity also reports the right
            // and middle buttons.
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }
    }

    public static class Application
    {
        /// <summary>
        /// The scene asked for (a build index or a name), loaded by the player loop after the frame.
        /// </summary>
        public static object levelToLoad;
        public static bool quitRequested;

        public static string streamingAssetsPath
        {
            // A path relative to the working directory; Unity gives the platform's location of the
            // build's StreamingAssets folder.
            get { return Path.Combine(".", "StreamingAssets"); }
        }

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }

        public static void LoadLevel(string name)
        {
            levelToLoad = name;
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.json in the working directory, written on every change.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";

        private class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store store = File.Exists(FileName) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FileName)) : new Store();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return store.ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            store.ints[key] = value;
            Save();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return store.strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            store.strings[key] = value;
            Save();
        }

        public static bool HasKey(string key)
        {
            return store.ints.ContainsKey(key) || store.strings.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            store = new Store();
            File.Delete(FileName);
        }

        private static void Save()
        {
            File.WriteAllText(FileName, JsonSerializer.Serialize(store, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to standard output, which the tests redirect and count, rather than to
            // Unity's log.
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step that anyone can write, where Unity's deltaTime is read-only and measured
        /// for each frame; Program's wait divides by it, so "wait 2" runs 120 frames.
        /// </summary>
        public static float deltaTime = 1f / 60f;
    }
}
