// Stand-in for the Unity host: the frame loop that runs the scripts (Awake, OnEnable, Start, Update,
// Invoke, coroutines, triggers, mouse and key input, Destroy, scene loads) and what the scripts asked
// of the world outside (links opened, events logged). Host API for the tests and the example, not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Object = UnityEngine.Object;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

public static class Host
{
	public const float DeltaTime = 1f / 60f;
	const double Early = 1e-4;

	sealed class Timed
	{
		public Object target;
		public string method;
		public IEnumerator routine;
		public double at;
	}

	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
	static readonly List<Timed> destroys = new List<Timed>(), invokes = new List<Timed>(), routines = new List<Timed>();
	static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
	static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	static double now;
	static GameObject pressed;

	/// <summary>Links the scripts opened, events they logged (analytics and ads), whether they quit.</summary>
	public static readonly List<string> Urls = new List<string>(), Events = new List<string>();
	public static bool QuitAsked;
	/// <summary>The level last loaded: its name, or its index as text.</summary>
	public static string Loaded;
	/// <summary>Whether the ad managers' interstitials show (never, unless a test says so).</summary>
	public static bool AdsShow;
	/// <summary>The placements of the interstitials shown.</summary>
	public static readonly List<string> Interstitials = new List<string>();
	/// <summary>Whether the ad manager's promotion ("custom more fun") is on screen.</summary>
	public static bool MoreFunShown;

	/// <summary>Starts a fresh empty scene: no objects, time 0, level 0, nothing recorded.</summary>
	public static void NewScene()
	{
		foreach (GameObject o in objects.ToArray())
			DestroyNow(o);
		objects.Clear();
		behaviours.Clear();
		destroys.Clear();
		invokes.Clear();
		routines.Clear();
		touching.Clear();
		Urls.Clear();
		Events.Clear();
		Interstitials.Clear();
		now = 0;
		pressed = null;
		QuitAsked = AdsShow = MoreFunShown = false;
		Loaded = null;
		Application.loadedLevel = 0;
		Input.down = KeyCode.None;
		Input.mousePosition = new Vector3();
		// Unlike Unity, random numbers start from the same seed in every new scene.
		UnityEngine.Random.generator = new System.Random(1);
	}

	/// <summary>Runs one frame of DeltaTime seconds.</summary>
	public static void Frame()
	{
		now += DeltaTime;
		behaviours.RemoveAll(b => b.destroyed);
		MonoBehaviour[] all = behaviours.ToArray();
		List<MonoBehaviour> woken = new List<MonoBehaviour>();
		foreach (MonoBehaviour b in all)
			if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
			{
				b.awoken = true;
				woken.Add(b);
				Call(b, "Awake", null);
			}
		foreach (MonoBehaviour b in woken)
			if (Live(b))
				Call(b, "OnEnable", null);
		foreach (MonoBehaviour b in all)
			if (b.awoken && !b.started && Live(b))
			{
				b.started = true;
				Call(b, "Start", null);
			}
		foreach (MonoBehaviour b in all)
			if (b.started && Live(b))
				Call(b, "Update", null);
		foreach (Timed t in Due(invokes))
			if (!t.target.destroyed)
				Call((Component)t.target, t.method, null);
		foreach (Timed t in Due(routines))
			if (!t.target.destroyed && ((Component)t.target).gameObject.activeInHierarchy)
				Step(t);
		Triggers();
		if (pressed != null && Hit(pressed))
			Send(pressed, "OnMouseDrag");
		foreach (Timed t in Due(destroys))
			DestroyNow(t.target);
		Input.down = KeyCode.None;
	}

	/// <summary>Runs frames for the given number of seconds.</summary>
	public static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds / DeltaTime); i > 0; i--)
			Frame();
	}

	/// <summary>Presses the mouse on an object: the pointer goes to it; OnMouseDown if Unity's ray would hit it.</summary>
	public static void Press(GameObject target)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		pressed = Hit(target) ? target : null;
		if (pressed != null)
			Send(pressed, "OnMouseDown");
	}

	/// <summary>Moves the pointer to a point of the world and runs one frame (OnMouseDrag while pressed).</summary>
	public static void Move(Vector3 world)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(world);
		Frame();
	}

	/// <summary>Lets go of the mouse: OnMouseUp to the object pressed.</summary>
	public static void Release()
	{
		if (pressed != null && Hit(pressed))
			Send(pressed, "OnMouseUp");
		pressed = null;
	}

	/// <summary>A press and release on an object with no move.</summary>
	public static void Tap(GameObject target)
	{
		Press(target);
		Release();
	}

	/// <summary>Runs one frame with the key pressed down.</summary>
	public static void Key(KeyCode key)
	{
		Input.down = key;
		Frame();
	}

	static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

	static bool Hit(GameObject o)
	{
		// Unlike Unity's raycast, nothing in front can block a press. Any active object with an
		// enabled collider counts.
		return o.activeInHierarchy && o.components.Exists(c => c is Collider col && col.enabled && !c.destroyed);
	}

	static void Send(GameObject o, string message)
	{
		foreach (Component c in o.components.ToArray())
			if (c is MonoBehaviour b && Live(b))
				Call(b, message, null);
	}

	static List<Timed> Due(List<Timed> list)
	{
		List<Timed> due = list.FindAll(t => t.at <= now + Early);
		due.Sort((a, b) => a.at.CompareTo(b.at));
		list.RemoveAll(due.Contains);
		return due;
	}

	internal static IEnumerable<Component> Components()
	{
		foreach (GameObject o in objects.ToArray())
			if (o.activeInHierarchy)
				foreach (Component c in o.components.ToArray())
					if (!c.destroyed)
						yield return c;
	}

	static MethodInfo Method(Type type, string name)
	{
		if (!methods.TryGetValue((type, name), out MethodInfo method))
		{
			for (Type t = type; method == null && t != null && t != typeof(Behaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (method == null && m.Name == name && m.GetParameters().Length <= 1)
						method = m;
			methods[(type, name)] = method;
		}
		return method;
	}

	/// <summary>Calls a method by name (private too), with the argument when it takes one.</summary>
	internal static object Call(Component target, string name, object arg)
	{
		MethodInfo method = Method(target.GetType(), name);
		if (method == null)
			return null;
		try
		{
			return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			throw;
		}
	}

	internal static void Invoke(MonoBehaviour target, string method, float time)
	{
		invokes.Add(new Timed { target = target, method = method, at = now + time });
	}

	internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
	{
		Step(new Timed { target = owner, routine = routine });
		return new Coroutine();
	}

	static void Step(Timed t)
	{
		if (!t.routine.MoveNext())
			return;
		t.at = now + (t.routine.Current is WaitForSeconds w ? w.seconds : DeltaTime / 2);
		routines.Add(t);
	}

	internal static void Destroy(Object target, float time)
	{
		destroys.Add(new Timed { target = target, at = now + time });
	}

	internal static void DestroyNow(Object target)
	{
		if (target is GameObject o)
		{
			o.transform.parent = null;
			Remove(o);
		}
		else
		{
			target.destroyed = true;
			((Component)target).gameObject.components.Remove((Component)target);
		}
		if (pressed != null && pressed.destroyed)
			pressed = null;
	}

	static void Remove(GameObject o)
	{
		o.destroyed = true;
		objects.Remove(o);
		foreach (Component c in o.components)
			c.destroyed = true;
		foreach (Transform child in o.transform.children)
			Remove(child.gameObject);
	}

	/// <summary>OnEnable to the enabled, awoken scripts of an object that became active, and of its active children.</summary>
	internal static void Activated(GameObject o)
	{
		foreach (Component c in o.components.ToArray())
			if (c is MonoBehaviour b && b.awoken && Live(b))
				Call(b, "OnEnable", null);
		foreach (Transform child in o.transform.children.ToArray())
			if (child.gameObject.active)
				Activated(child.gameObject);
	}

	/// <summary>A scene load: every object not kept with DontDestroyOnLoad leaves.</summary>
	internal static void Load(string level)
	{
		Loaded = level;
		foreach (GameObject o in objects.ToArray())
			if (o.transform.parent == null && !o.keep)
				DestroyNow(o);
	}

	/// <summary>A copy of an object with its components (field values copied) and children.</summary>
	internal static GameObject Clone(GameObject source, Transform parent)
	{
		GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
		copy.transform.parent = parent;
		copy.transform.localPosition = source.transform.localPosition;
		copy.transform.localScale = source.transform.localScale;
		copy.transform.localRotation = source.transform.localRotation;
		foreach (Component c in source.components)
			if (!(c is Transform) && !(c is iTween) && !c.destroyed)
			{
				Component clone = copy.Attach(c.Copy());
				if (clone is MonoBehaviour b)
					b.awoken = b.started = false;
			}
		foreach (Transform child in source.transform.children)
			Clone(child.gameObject, copy.transform);
		return copy;
	}

	/// <summary>OnTriggerEnter to both objects when two enabled box colliders start to overlap.</summary>
	static void Triggers()
	{
		// Unlike Unity, no Rigidbody or trigger flag is needed. Any two enabled box colliders on
		// different objects fire, if either has OnTriggerEnter.
		List<BoxCollider> colliders = new List<BoxCollider>();
		foreach (Component c in Components())
			if (c is BoxCollider box && box.enabled)
				colliders.Add(box);
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++)
			{
				BoxCollider a = colliders[i], b = colliders[j];
				if (a.gameObject == b.gameObject || !(Listens(a) || Listens(b)))
					continue;
				if (!a.bounds.Intersects(b.bounds))
					touching.Remove((a, b));
				else if (touching.Add((a, b)) && !a.destroyed && !b.destroyed)
				{
					Trigger(a.gameObject, b);
					Trigger(b.gameObject, a);
				}
			}
	}

	static bool Listens(Collider c)
	{
		return c.gameObject.components.Exists(m => m is MonoBehaviour && Method(m.GetType(), "OnTriggerEnter") != null);
	}

	static void Trigger(GameObject o, Collider other)
	{
		foreach (Component c in o.components.ToArray())
			if (c is MonoBehaviour && !c.destroyed)
				Call(c, "OnTriggerEnter", other);
	}
}
