// A plain stand-in for the game engine (Unity), which is not rebuilt here: only the members that
// CarSelection, UIManager and the example call, each doing its real work on a scene of plain objects.
// There is no rendering, physics or sound output; a played sound and an opened URL are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		// The engine's string form: the name, then the type.
		public override string ToString() => name + " (" + GetType().FullName + ")";

		// An object tests false once it is destroyed.
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		public static void Destroy(Object o)
		{
			// Destruction is immediate here; Unity defers it to the end of the current frame.
			o.destroyed = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			var go = (GameObject)o;
			foreach (var part in go.components)
			{
				part.destroyed = true;
			}
			go.transform.parent = null;
			GameObject.scene.Remove(go);
			foreach (var child in go.transform.children.ToArray())
			{
				Destroy(child.gameObject);
			}
		}

		// Copies a GameObject with its components and children into the scene.
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here; Unity also instantiates a Component by copying
			// its GameObject.
			if (!(original is GameObject source))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			var copy = Copy(source);
			copy.name = source.name + "(Clone)";
			return copy;
		}

		static GameObject Copy(GameObject source)
		{
			var copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				// Components are cloned shallowly and get no Awake, while Unity runs Awake on an
				// active clone.
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (var child in source.transform.children)
			{
				Copy(child.gameObject).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		// The loaded scene: every live object, in the order it was made.
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;

		// Adds the component and runs its Awake, as the engine does.
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			// Awake runs even on an inactive object here; Unity waits until the object first
			// becomes active.
			typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, null);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		// Lookups see only objects active in the hierarchy.
		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		/// <summary>
		/// Any tag is accepted here: an undefined one gives null, while Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// Only whole names match; Unity also reads a name with slashes as a path of parents.
		/// </summary>
		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		// Loading a new scene: the objects of the old one are gone.
		public static void ClearScene()
		{
			foreach (var g in scene.ToArray())
			{
				if (g)
				{
					Destroy(g);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index) => children[index];
		public int GetChildCount() => children.Count;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color red => new Color(1, 0, 0);
		public static Color white => new Color(1, 1, 1);
		public static Color black => new Color(0, 0, 0);
		public static Color yellow => new Color(1, 1, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
	}

	public static class ColorUtility
	{
		static string Hex(float v) => ((int)Math.Round(Math.Clamp(v, 0, 1) * 255)).ToString("X2");

		public static string ToHtmlStringRGB(Color c) => Hex(c.r) + Hex(c.g) + Hex(c.b);

		// Reads "#RRGGBB" or "#RRGGBBAA".
		public static bool TryParseHtmlString(string html, out Color color)
		{
			color = new Color(1, 1, 1);
			string hex = html.StartsWith("#") ? html.Substring(1) : "";
			// Unity also takes "#RGB", "#RGBA" and color names such as "red"; this stub does not.
			if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _))
			{
				return false;
			}
			float Part(int i) => Convert.ToInt32(hex.Substring(i, 2), 16) / 255f;
			color = new Color(Part(0), Part(2), Part(4), hex.Length == 8 ? Part(6) : 1);
			return true;
		}
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) => (int)Math.Floor(f);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		// The upper bound is excluded.
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Application
	{
		public static event Action quitting;
		public static void OpenURL(string url) => Console.WriteLine("(opens " + url + ")");
		/// <summary>
		/// This only raises the event; a built Unity player also exits.
		/// </summary>
		public static void Quit() => quitting?.Invoke();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public class WaitForSeconds
	{
		/// <summary>
		/// The delay is ignored; in Unity a coroutine that yields this waits that many seconds of
		/// scaled time.
		/// </summary>
		public WaitForSeconds(float seconds) { }
	}

	// Assets that the game loads by name.
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		// A prefab is an asset, not a live object of the scene.
		public static void Add(string path, GameObject prefab)
		{
			GameObject.scene.Remove(prefab);
			assets[path] = prefab;
		}

		public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;
	}

	// Saved values, kept in a plain file (one "key<TAB>value" a line) so that the next start sees them.
	public static class PlayerPrefs
	{
		public static string file = Environment.GetEnvironmentVariable("GARAGE_PREFS") ?? "playerprefs.txt";
		static string loadedFile;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (loadedFile != file)
				{
					loadedFile = file;
					values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key) => int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
		public static float GetFloat(string key) => float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0;
		public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
		public Texture mainTexture;
		public Material(string name) => this.name = name;
	}

	public class Texture : Object
	{
		public Texture(string name) => this.name = name;
	}

	public class Sprite : Object
	{
		public Sprite(string name) => this.name = name;
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("(sound from " + gameObject.name + ")");
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor = new Color(1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material[] materials = { new Material("Default-Material") };
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Slider : MonoBehaviour
	{
		float current;
		public float minValue;
		public float maxValue = 1;
		// The value is kept within the slider's range.
		public float value
		{
			get => current;
			// Setting the value fires no onValueChanged event here, unlike Unity's slider.
			set => current = Math.Clamp(value, minValue, maxValue);
		}
	}

	public class InputField : MonoBehaviour
	{
		string typed = "";
		public int characterLimit;
		// Text is cut at the character limit when one is set.
		public string text
		{
			get => characterLimit > 0 && typed.Length > characterLimit ? typed.Substring(0, characterLimit) : typed;
			set => typed = value ?? "";
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current;
		public GameObject currentSelectedGameObject { get; private set; }
		void Awake() => current = this;
		public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
	}
}

// Named by the garage's using lines only; nothing in them is called.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Purchasing.MiniJSON { }
