using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Base of the tests: a fresh scene and GameManager, and helpers that build what a scene file would hold.</summary>
public abstract class Play
{
	/// <summary>The components a scene object of this game carries: collider, renderer, sound, animator, sprite, pulse.</summary>
	static readonly Type[] Kit = { typeof(BoxCollider), typeof(MeshRenderer), typeof(AudioSource), typeof(Animator), typeof(tk2dSprite), typeof(ScaleTo) };

	/// <summary>
	/// Every test starts with a new scene and clears GameManager's private static instance, so
	/// GameManager.Instance makes a fresh one and no setting leaks between tests. This shared
	/// static state is why parallel runs are off, and renaming that field breaks this line.
	/// </summary>
	protected Play()
	{
		Host.NewScene();
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	protected static GameManager Game { get { return GameManager.Instance; } }

	/// <summary>An active object with the kit, at (x, y) under its parent.</summary>
	protected static GameObject Go(string name, float x = 0f, float y = 0f, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		// Parent is set before localPosition, so x and y are relative to the parent.
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0f);
		foreach (Type t in Kit)
			o.AddComponent(t);
		return o;
	}

	/// <summary>Adds n children named "0".."n-1" (each with m children of its own); returns the object.</summary>
	protected static GameObject Kids(GameObject o, int n, int m = 0)
	{
		for (int i = 0; i < n; i++)
			Kids(Go(i.ToString(), 0f, 0f, o), m);
		return o;
	}

	/// <summary>Child i of an object.</summary>
	protected static GameObject Kid(GameObject o, int i = 0) { return o.transform.GetChild(i).gameObject; }

	/// <summary>Hides objects, as a scene holds them at its start.</summary>
	protected static void Off(params GameObject[] all)
	{
		foreach (GameObject o in all)
			o.SetActive(false);
	}

	/// <summary>The script on a new object at (x, y), joined as Join does.</summary>
	protected static T Script<T>(float x = 0f, float y = 0f) where T : MonoBehaviour { return Join<T>(Go(typeof(T).Name, x, y)); }

	/// <summary>The script added to an object, its fields set from name/value pairs; every public GameObject field left empty gets an object named after it.</summary>
	protected static T Join<T>(GameObject o, params object[] fields) where T : MonoBehaviour
	{
		T s = o.AddComponent<T>();
		// Pairs are name then value. An odd count reads past the end, and an unknown name makes
		// GetField return null.
		for (int i = 0; i < fields.Length; i += 2)
			typeof(T).GetField((string)fields[i]).SetValue(s, fields[i + 1]);
		// This runs after the given fields, so only those still null get a new object. Only public
		// instance fields are seen.
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(GameObject) && f.GetValue(s) == null)
				f.SetValue(s, Go(f.Name));
		return s;
	}

	/// <summary>Starts the scene, drops the tool in a corner, away from every target: it goes back home.</summary>
	protected static void Miss(GameObject tool)
	{
		Vector3 home = tool.transform.position;
		// The frame runs the scripts' start before the drag, and 0.4 s is the time allowed for the
		// return.
		Host.Frame();
		Host.Press(tool);
		Host.Move(new Vector3(5f, 4f, 0f));
		// The tool must follow the pointer while held.
		Assert.Equal(5f, tool.transform.position.x, 3);
		Host.Release();
		Host.Run(0.4f);
		Assert.Equal(home, tool.transform.position);
	}

	/// <summary>Counts the times its object is shown: a particle effect starts again each time.</summary>
	protected class Shown : MonoBehaviour
	{
		internal int times;

		void OnEnable() { times++; }
	}

	/// <summary>Drags an object to a point and lets go.</summary>
	protected static void Drag(GameObject o, float x, float y)
	{
		Host.Press(o);
		Host.Move(new Vector3(x, y, 0f));
		Host.Release();
	}
}
