// Replacement for iTween, the tweening library the scripts call, written from those calls (not from
// iTween's source): MoveTo, ScaleTo, ScaleBy, RotateTo, Stop. A tween is a component on its target that
// moves it linearly over "time" seconds, then sends "oncomplete"; pingPong runs back and forth forever.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	/// <summary>
	/// iTween also has a loop type that restarts from the start; it is missing here.
	/// </summary>
	public enum LoopType { none, pingPong }

	string kind;
	bool by, begun;
	Hashtable args;
	Vector3 from, to;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", false, args); }

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time)); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", false, args); }

	public static void ScaleBy(GameObject target, Hashtable args) { Launch(target, "scale", true, args); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", false, args); }

	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("x", rotation.x, "y", rotation.y, "z", rotation.z, "time", time)); }

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween)
				Host.DestroyNow(c);
	}

	static void Launch(GameObject target, string kind, bool by, Hashtable args)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween running && running.kind == kind)
			{
				if (running.by == by && Same(running.args, args))
					return;
				Host.DestroyNow(running);
			}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.by = by;
		tween.args = args;
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key]))
				return false;
		return true;
	}

	float Arg(string key, float current)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : current;
	}

	bool Local { get { return args["islocal"] is bool local && local; } }

	Vector3 Value
	{
		get
		{
			if (kind == "move")
				return Local ? transform.localPosition : transform.position;
			return kind == "scale" ? transform.localScale : transform.localRotation.euler;
		}
		set
		{
			if (kind == "move" && Local)
				transform.localPosition = value;
			else if (kind == "move")
				transform.position = value;
			else if (kind == "scale")
				transform.localScale = value;
			else
				transform.localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}
	}

	/// <summary>
	/// Only the x, y, z, time, islocal, looptype and oncomplete keys are read, so delay, speed and
	/// easetype are ignored and all motion is linear, unlike iTween, which honours them and does
	/// not ease linearly by default.
	/// </summary>
	void Update()
	{
		if (!begun)
		{
			begun = true;
			from = Value;
			to = by ? new Vector3(from.x * Arg("x", 1f), from.y * Arg("y", 1f), from.z * Arg("z", 1f))
				: new Vector3(Arg("x", from.x), Arg("y", from.y), Arg("z", from.z));
		}
		float time = Arg("time", 1f);
		elapsed += Time.deltaTime;
		float k = time <= 0f || elapsed >= time - 1e-4f ? 1f : elapsed / time;
		if (k < 1f)
		{
			Value = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
			return;
		}
		Value = to;
		if (args["looptype"] is LoopType loop && loop == LoopType.pingPong)
		{
			Vector3 back = from;
			from = to;
			to = back;
			elapsed = 0f;
		}
		else
			Host.DestroyNow(this);
		if (args["oncomplete"] is string message)
			((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(message, args["oncompleteparams"]);
	}
}
