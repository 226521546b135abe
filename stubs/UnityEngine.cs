// Stand-in for the Unity engine (UnityEngine): only the types and members the scripts in src/ use.
// Host (Host.cs) runs them the way Unity would; there is no rendering, physics engine or rotation maths.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		public static void Destroy(Object obj) { Host.Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }

		public static void DontDestroyOnLoad(Object target) { ((target as Component)?.gameObject ?? (GameObject)target).keep = true; }

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Host.Components())
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (Component c in Host.Components())
				if (c is T t)
					found.Add(t);
			return found.ToArray();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Host.Clone((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			// The clone is always made active here, unlike Unity, where a clone keeps the
			// original's active state.
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				// Disabling calls no OnDisable here, unlike Unity.
				bool wake = value && !isEnabled && this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy;
				isEnabled = value;
				if (wake)
					Host.Call(this, "OnEnable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName, value));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(need.type) == null)
					AddComponent(need.type);
			return Attach((Component)Activator.CreateInstance(type, true));
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m)
				Host.behaviours.Add(m);
			return c;
		}

		internal Component GetComponent(Type type) { return components.Find(c => !c.destroyed && type.IsInstanceOfType(c)); }

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			// Deactivating notifies nothing here, unlike Unity, which calls OnDisable on the
			// object's enabled behaviours.
			if (!was && activeInHierarchy)
				Host.Activated(this);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					Host.Call(c, methodName, value);
		}

		public static GameObject Find(string name) { return Host.objects.Find(o => o.name == name && o.activeInHierarchy); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Setting parent keeps localPosition here, so the world position moves, unlike
				// Unity's parent setter, which keeps the world position.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// The parent's rotation and scale are ignored here, unlike Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		internal Vector3 lossyScale
		{
			get
			{
				Vector3 p = parentTransform == null ? new Vector3(1f, 1f, 1f) : parentTransform.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y) : this(x, y, 0f) { }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		internal Vector3 euler;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(x, y, z) }; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds
	{
		internal Vector3 min, max;

		public bool Intersects(Bounds other)
		{
			return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y
				&& min.z <= other.max.z && max.z >= other.min.z;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		public virtual Bounds bounds { get { return new Bounds { min = transform.position, max = transform.position }; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		public override Bounds bounds
		{
			get
			{
				// Rotation is ignored here, unlike Unity, whose bounds enclose the rotated box.
				Vector3 s = transform.lossyScale, p = transform.position;
				Vector3 c = new Vector3(p.x + center.x * s.x, p.y + center.y * s.y, p.z + center.z * s.z);
				Vector3 half = new Vector3(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f, Math.Abs(size.z * s.z) / 2f);
				return new Bounds { min = c - half, max = c + half };
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }

	public class Animator : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		internal readonly List<AudioClip> played = new List<AudioClip>();

		public bool mute;

		public void Play() { played.Add(null); }

		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public class Camera : Behaviour
	{
		// Orthographic, at (0, 0, -10), size 5, on a 1024 x 768 screen.
		const float Width = 1024f, Height = 768f, Size = 5f, Z = -10f;
		/// <summary>
		/// Camera.main is always this fixed camera here, unlike Unity, which looks for an enabled
		/// camera tagged MainCamera and can return null.
		/// </summary>
		static readonly Camera camera = new Camera();

		public static Camera main { get { return camera; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3(Width / 2f + p.x / (Size * Width / Height) * Width / 2f, Height / 2f + p.y / Size * Height / 2f, p.z - Z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Width / 2f) / (Width / 2f) * Size * Width / Height, (p.y - Height / 2f) / (Height / 2f) * Size, p.z + Z);
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode down;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == down; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }

		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }

		public static int FloorToInt(float f) { return (int)Math.Floor(f); }

		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
	}

	public static class Random
	{
		/// <summary>
		/// With a fixed seed every run gives the same numbers, unlike Unity, which seeds
		/// differently at startup.
		/// </summary>
		internal static System.Random generator = new System.Random(1);

		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }

		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime { get { return Host.DeltaTime; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			Host.Load(index.ToString());
		}

		/// <summary>
		/// loadedLevel is left unchanged here, unlike Unity.
		/// </summary>
		public static void LoadLevel(string name) { Host.Load(name); }

		/// <summary>
		/// Nothing is opened and nothing quits here; both calls are only recorded on Host.
		/// </summary>
		public static void OpenURL(string url) { Host.Urls.Add(url); }

		public static void Quit() { Host.QuitAsked = true; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;

		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Application.LoadLevel(sceneBuildIndex); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { }
}

namespace UnityEngine.Assertions.Must
{
	public static class MustExtensions { }
}
