// Stand-in for Unity's player loop, for the host (not Unity API): scenes registered by name with the
// code that builds them, and frames that run Start, Update, invokes, coroutines and tweens in scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Engine
{
	public static readonly List<GameObject> objects = new List<GameObject>();
	public static bool quit;
	internal static string pending;
	internal static KeyCode[] keys = new KeyCode[0];
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	static readonly List<KeyValuePair<double, Action>> timers = new List<KeyValuePair<double, Action>>();
	static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
	static double clock;

	public static void Register(string scene, Action build) { scenes[scene] = build; }

	/// <summary>One frame of dt seconds with the keys held in it; true when a scene loaded at its end.</summary>
	public static bool Frame(float dt, params KeyCode[] held)
	{
		keys = held;
		Time.deltaTime = dt * Time.timeScale;
		foreach (MonoBehaviour behaviour in Behaviours())
			if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.started = true;
				Call(behaviour, "Start", new object[0]);
			}
		foreach (MonoBehaviour behaviour in Behaviours())
			if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				Call(behaviour, "Update", new object[0]);
		clock += Time.deltaTime;
		foreach (KeyValuePair<double, Action> timer in timers.Where(t => t.Key <= clock + 1e-5).ToList())
		{
			timers.Remove(timer);
			timer.Value();
		}
		iTween.Advance(Time.deltaTime);
		keys = new KeyCode[0];
		if (pending == null)
			return false;
		string scene = pending;
		pending = null;
		objects.Clear();
		timers.Clear();
		iTween.Clear();
		Application.loadedLevelName = scene;
		scenes[scene]();
		return true;
	}

	static MonoBehaviour[] Behaviours()
	{
		return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
	}

	internal static void Later(float seconds, Action action)
	{
		timers.Add(new KeyValuePair<double, Action>(clock + seconds, action));
	}

	internal static void Run(IEnumerator routine)
	{
		if (routine.MoveNext())
			Later(routine.Current is WaitForSeconds wait ? wait.seconds : 0f, () => Run(routine));
	}

	/// <summary>Calls the method of that name, public or not, instance or static, with no or one argument.</summary>
	internal static void Call(object target, string name, object[] args)
	{
		(Type, string, int) key = (target.GetType(), name, args.Length);
		if (!methods.TryGetValue(key, out MethodInfo method))
			methods[key] = method = key.Item1.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
				.Where(m => m.Name == name && m.GetParameters().Length <= args.Length)
				.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
		if (method != null)
			method.Invoke(method.IsStatic ? null : target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
	}
}
