// Stand-in for Unity (not served by any registry): the player loop that Unity runs, as one call
// for the host (the example and the tests), with time, scene loading and the timers of Invoke,
// coroutines and Destroy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float frameTime = 1f / 60, fixedTime = 1f / 50;
		internal const int Invokes = 0, Coroutines = 1, Destroys = 2;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Timer> timers = new List<Timer>();
		static double clock, fixedClock;
		internal static int pendingLoad = -1;

		class Timer
		{
			public int kind, frame;
			public Object owner;
			public double due;
			public Action action;
			public string name;
		}

		internal static void Schedule(int kind, Object owner, float delay, Action action, string name = null)
		{
			timers.Add(new Timer { kind = kind, owner = owner, due = clock + delay, frame = Time.frameCount, action = action, name = name });
		}

		internal static bool Pending(Object owner, string name)
		{
			return timers.Any(t => t.owner == owner && t.name == name);
		}

		// Empties the scene and builds scene index with the builder registered in Application.scenes.
		public static void Load(int index)
		{
			pendingLoad = -1;
			foreach (GameObject gameObject in scene.ToArray()) gameObject.Kill();
			timers.Clear();
			Action build;
			if (Application.scenes.TryGetValue(index, out build)) build();
		}

		// Runs the scene for the given time in frames of 1/60 s.
		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / frameTime); frames > 0; frames--) Frame();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return scene.ToArray().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && behaviour.Live) behaviour.Call(message);
			}
		}

		static void Frame()
		{
			Time.frameCount++;
			float scaled = frameTime * Time.timeScale;
			clock += scaled;
			Time.time = (float)clock;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && behaviour.Live)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			for (fixedClock += scaled; fixedClock >= fixedTime - 1e-6; fixedClock -= fixedTime)
			{
				Time.deltaTime = fixedTime;
				Send("FixedUpdate");
				Physics.Step(fixedTime);
			}
			Time.deltaTime = scaled;
			Send("Update");
			Screen.shown.Clear();
			Send("OnGUI");
			for (int kind = Invokes; kind <= Destroys; kind++)
			{
				foreach (Timer timer in timers.ToArray())
				{
					if (timer.owner != null && timer.owner.destroyed) timers.Remove(timer);
					else if (timer.kind == kind && timer.due <= clock + 1e-6 && (kind != Coroutines || timer.frame < Time.frameCount))
					{
						timers.Remove(timer);
						timer.action();
					}
				}
			}
			if (pendingLoad >= 0) Load(pendingLoad);
		}
	}

	public static class Time
	{
		public static float deltaTime, time;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public static class Application
	{
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

		// The scene is destroyed and scene index built at the end of the frame.
		public static void LoadLevel(int index) { PlayerLoop.pendingLoad = index; }
	}
}
