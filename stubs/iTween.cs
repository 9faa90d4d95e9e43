// Stand-in for iTween and iTweenPath, the tweening package from the Unity asset store, which is not
// served here. Only the members that the scripts call. A tween is a script on its object: after
// "delay" it moves, scales or rotates the object to the target over "time" (1 s when there is none)
// or over distance / "speed", then sends onComplete. Every ease is drawn as a straight line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBounce, easeOutElastic }
	public enum LoopType { pingPong }

	string kind;
	Hashtable args;
	float delay, time, elapsed;
	Vector3[] points;

	/// <summary>Keys are case-insensitive: the scripts write both "y" and "Y".</summary>
	public static Hashtable Hash (params object[] args)
	{
		var hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) => Launch (target, "move", args);
	public static void ScaleTo (GameObject target, Hashtable args) => Launch (target, "scale", args);
	public static void RotateTo (GameObject target, Vector3 rotation, float time) => Launch (target, "rotate", Hash ("rotation", rotation, "time", time));
	public static void ShakeRotation (GameObject target, Vector3 amount, float time) => Launch (target, "shake", Hash ("amount", amount, "time", time));

	/// <summary>A new tween of a kind replaces the one of that kind under way on the object.</summary>
	static void Launch (GameObject target, string kind, Hashtable args)
	{
		target.components.OfType<iTween> ().Where (t => t.kind == kind).ToList ().ForEach (Destroy);
		var tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number (args, "delay", 0);
	}

	static float Number (Hashtable args, string key, float otherwise) => args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;

	Vector3 Value {
		get => kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles;
		set {
			if (kind == "move")
				transform.position = value;
			else if (kind == "scale")
				transform.localScale = value;
			else
				transform.eulerAngles = value;
		}
	}

	void Begin ()
	{
		var from = Value;
		if (kind == "move" && args.ContainsKey ("path"))
			points = new[] { from }.Concat ((Vector3[])args ["path"]).ToArray ();
		else if (kind == "move")
			points = new[] { from, new Vector3 (Number (args, "x", from.x), Number (args, "y", from.y), Number (args, "z", from.z)) };
		else if (kind == "shake")
			points = new[] { from + (Vector3)args ["amount"], from };
		else
			points = new[] { from, (Vector3)args [kind == "scale" ? "scale" : "rotation"] };
		float length = 0;
		for (int i = 1; i < points.Length; i++)
			length += (points [i] - points [i - 1]).magnitude;
		time = args.ContainsKey ("speed") ? length / Number (args, "speed", 1) : Number (args, "time", 1);
		if (float.IsNaN (time) || float.IsInfinity (time))
			time = 0;
	}

	/// <summary>Where the tween stands at t from 0 to 1: along its points, each stretch in equal time.</summary>
	Vector3 At (float t)
	{
		float along = t * (points.Length - 1);
		int i = Math.Min ((int)along, points.Length - 2);
		return points [i] + (points [i + 1] - points [i]) * (along - i);
	}

	void LateUpdate ()
	{
		if (delay > 0) {
			delay -= Time.deltaTime;
			return;
		}
		if (points == null)
			Begin ();
		elapsed += Time.deltaTime;
		float t = time > 0 ? elapsed / time : 1;
		if (args ["looptype"] is LoopType.pingPong) {
			// Back and forth until the scene ends; it never completes.
			Value = At (t % 2 <= 1 ? t % 2 : 2 - t % 2);
			return;
		}
		Value = At (Math.Min (t, 1));
		if (t < 1)
			return;
		Destroy (this);
		if (args ["oncomplete"] is string message)
			(args ["oncompletetarget"] as GameObject ?? gameObject).SendMessage (message);
	}
}

/// <summary>A named path of nodes in the scene, which a tween can follow with "path".</summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3> ();

	public static Vector3[] GetPath (string requestedName)
	{
		return Engine.Objects.Values.SelectMany (o => o.components.OfType<iTweenPath> ())
			.First (p => p.pathName == requestedName).nodes.ToArray ();
	}
}
