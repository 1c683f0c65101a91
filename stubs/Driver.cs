// Stand-in for the Unity engine's player loop, with Time and Input. Driver is not Unity API: the
// example and the tests call Driver.Frame to run one frame and Driver.Reset to clear everything.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Driver
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double at;
			public int frame;
		}

		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		/// <summary>Runs one frame: Start where due, FixedUpdate for each fixed step passed, Update,
		/// LateUpdate, due Invokes and coroutines, then the frame's destructions.</summary>
		public static void Frame(float deltaTime = 0.02f)
		{
			Time.deltaTime = deltaTime;
			Time.now += deltaTime;
			Time.frameCount++;
			RunStarts();
			// Every fixed step the frame spans runs here with no limit, unlike Unity, which caps
			// the catch-up through Time.maximumDeltaTime.
			while (Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6)
			{
				Time.fixedNow += Time.fixedDeltaTime;
				Each("FixedUpdate");
			}
			Each("Update");
			Each("LateUpdate");
			foreach (var invoke in invokes.Where(i => i.at <= Time.now + 1e-6).OrderBy(i => i.at).ToArray())
			{
				invokes.Remove(invoke);
				if (!invoke.owner.destroyed) invoke.owner.Call(invoke.method);
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (Time.frameCount >= routine.frame && Time.now + 1e-6 >= routine.at)
				{
					routines.Remove(routine);
					Step(routine);
				}
			}
			foreach (var destroy in destroys.Where(d => d.at <= Time.now + 1e-6).ToArray())
			{
				destroys.Remove(destroy);
				if (destroy.target is GameObject go) go.DestroyTree();
				else if (destroy.target is Component c && !c.destroyed)
				{
					c.gameObject.components.Remove(c);
					if (c is MonoBehaviour m) behaviours.Remove(m);
					c.destroyed = true;
				}
			}
			keysDown.Clear();
		}

		/// <summary>Runs frames of the given length until the time has passed.</summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (double end = Time.now + seconds - 1e-6; Time.now < end;) Frame(deltaTime);
		}

		/// <summary>Holds a key down for the next frame.</summary>
		public static void PressKey(KeyCode key) => keysDown.Add(key);

		/// <summary>Clears every object, the time, the input, PlayerPrefs and the scene loaded.</summary>
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			GameObject.all.Clear();
			behaviours.Clear();
			invokes.Clear();
			routines.Clear();
			destroys.Clear();
			keysDown.Clear();
			Time.now = Time.fixedNow = 0;
			Time.deltaTime = 0;
			Time.frameCount = 0;
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = Application.openedURL = "";
			Random.Reset();
		}

		static void RunStarts()
		{
			MonoBehaviour[] due;
			while ((due = behaviours.Where(b => b.onEnableCalled && !b.started).ToArray()).Length > 0)
				foreach (MonoBehaviour b in due)
				{
					b.started = true;
					b.Call("Start");
				}
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.onEnableCalled && b.started && !b.destroyed) b.Call(method);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, Time.now + delay));
		internal static void ScheduleDestroy(Object target, float delay) => destroys.Add((target, Time.now + delay));

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
			return new Coroutine();
		}

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext()) return;
			routine.at = Time.now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
			routine.frame = Time.frameCount + 1;
			routines.Add(routine);
		}
	}

	public static class Time
	{
		internal static double now, fixedNow;
		public static int frameCount { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float time => (float)now;
		public static float fixedTime => (float)fixedNow;
	}

	/// <summary>
	/// Only two keys exist in this stub, unlike Unity's KeyCode, which names every key, with other
	/// numeric values.
	/// </summary>
	public enum KeyCode { LeftArrow, RightArrow }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Driver.keysDown.Contains(key);
	}
}
