// Stand-in for the Unity engine's player loop: frames of 0.02 s game time, the behaviours'
// lifecycle methods, found by name as Unity does, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static partial class Engine
	{
		public const float FRAME = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double time;
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int wakeFrame;
			public double wakeTime;
		}

		// Empties the scene, the clock and the services' state, and reads the prefs file anew.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.DestroyTree();
			behaviours.Clear();
			routines.Clear();
			time = 0;
			frame = 0;
			PlayerPrefs.Reload();
			Social.Reset();
		}

		// Runs frames for that much game time, one frame at least.
		public static void Step(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FRAME));
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame()
		{
			frame++;
			time += FRAME;
			Time.deltaTime = FRAME;
			MonoBehaviour[] live = behaviours.ToArray();
			foreach (MonoBehaviour b in live)
			{
				if (!b.destroyed && b.enabled && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in live) if (!b.destroyed && b.enabled && b.started) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in live) if (!b.destroyed && b.enabled && b.started) Call(b, "Update");
			foreach (Routine r in routines.ToArray())
			{
				if (r.wakeFrame <= frame && time >= r.wakeTime - 1e-4) Resume(r);
			}
			behaviours.RemoveAll(b => b.destroyed);
		}

		internal static void Added(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			Call(behaviour, "Awake");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Resume(new Routine { owner = owner, body = body });
		}

		// Runs the coroutine to its next yield: null and a finished download wait a frame,
		// WaitForSeconds waits game time.
		static void Resume(Routine r)
		{
			routines.Remove(r);
			if (r.owner.destroyed || !r.body.MoveNext()) return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeFrame = frame + 1;
			r.wakeTime = wait == null ? 0 : time + wait.seconds;
			routines.Add(r);
		}

		// Calls a method of that name, public or private, with no parameter or with the value.
		internal static void Call(MonoBehaviour target, string name, object value = null)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				}
				methods[(type, name)] = method;
			}
			if (method == null) return;
			try { method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		// Sends OnApplicationPause to every behaviour, as the phone does when the app leaves or comes back.
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in behaviours.ToArray()) if (!b.destroyed) Call(b, "OnApplicationPause", paused);
		}
	}

	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }

		public static float deltaTime { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
