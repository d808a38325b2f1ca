// Stand-in for iTween, the tweening package: MoveTo, ScaleTo and RotateTo move a transform linearly
// over scaled time in the player loop, land exactly on the target and then send the oncomplete message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class iTween
{
	public enum EaseType { linear, easeOutBack, easeInBack, easeOutElastic, easeOutQuart }
	public enum LoopType { pingPong }

	class Tween
	{
		public Transform transform;
		public string kind;
		public Hashtable args;
		public float elapsed, time;
		public bool begun;
		public Vector3 from, to;
	}

	static readonly Dictionary<(GameObject, string), Tween> running = new Dictionary<(GameObject, string), Tween>();

	public static void MoveTo(GameObject target, Hashtable args) { Add(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Add(target, "rotate", args); }

	/// <summary>Keys are case-insensitive.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	static void Add(GameObject target, string kind, Hashtable args)
	{
		running[(target, kind)] = new Tween { transform = target.transform, kind = kind, args = args, elapsed = -Number(args, "delay", 0f), time = Number(args, "time", 1f) };
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	internal static void Clear() { running.Clear(); }

	internal static void Advance(float dt)
	{
		if (dt <= 0f)
			return;
		foreach (KeyValuePair<(GameObject, string), Tween> entry in running.ToList())
		{
			Tween tween = entry.Value;
			if (!running.TryGetValue(entry.Key, out Tween current) || current != tween)
				continue;
			tween.elapsed += dt;
			if (tween.elapsed < 0f)
				continue;
			if (!tween.begun)
			{
				tween.begun = true;
				tween.from = Get(tween);
				tween.to = new Vector3(Number(tween.args, "x", tween.from.x), Number(tween.args, "y", tween.from.y), Number(tween.args, "z", tween.from.z));
			}
			float t = tween.time > 0f ? tween.elapsed / tween.time : 1f;
			if (t < 1f - 1e-5f)
			{
				// Every tween is linear here and easetype and looptype are ignored, so a pingPong
				// tween stops once it lands, unlike iTween, which shapes the motion with the ease
				// curve and sends pingPong tweens back and forth.
				Set(tween, new Vector3(tween.from.x + (tween.to.x - tween.from.x) * t, tween.from.y + (tween.to.y - tween.from.y) * t, tween.from.z + (tween.to.z - tween.from.z) * t));
				continue;
			}
			Set(tween, tween.to);
			running.Remove(entry.Key);
			if (tween.args["oncomplete"] is string message)
				((tween.args["oncompletetarget"] as GameObject) ?? entry.Key.Item1).SendMessage(message);
		}
	}

	static Vector3 Get(Tween tween)
	{
		return tween.kind == "scale" ? tween.transform.localScale : tween.kind == "rotate" ? tween.transform.eulerAngles : tween.transform.localPosition;
	}

	static void Set(Tween tween, Vector3 value)
	{
		if (tween.kind == "scale")
			tween.transform.localScale = value;
		else if (tween.kind == "rotate")
			tween.transform.eulerAngles = value;
		else
			tween.transform.localPosition = value;
	}
}
