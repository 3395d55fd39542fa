// Stand-in for the Unity engine's player loop, for the example to drive: scene loads, frames with
// Start, Update and Invoke on scaled time, and contacts handed on as the physics would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();

		public static int Scene;

		public static bool Quit;

		internal static int next = -1;

		private static Action<int> build;

		private static float now;

		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		private static readonly List<(MonoBehaviour script, string method, float due, float rate)> invokes = new List<(MonoBehaviour, string, float, float)>();

		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Starts the engine afresh, as the app does on a device, and builds scene 0 with the given
		// builder. PlayerPrefs stay, as saved.
		public static void Boot(Action<int> builder)
		{
			build = builder;
			Quit = false;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			Load(0);
		}

		private static void Load(int scene)
		{
			Objects.Clear();
			started.Clear();
			invokes.Clear();
			next = -1;
			RenderSettings.skybox = null;
			Scene = scene;
			build(scene);
		}

		internal static void Schedule(MonoBehaviour script, string method, float time, float rate) => invokes.Add((script, method, now + time, rate));

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			var scripts = Objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
			foreach (var script in scripts.Where(started.Add).ToList())
			{
				Call(script, "Start");
			}
			scripts.ForEach(script => Call(script, "Update"));
			now += Time.deltaTime;
			foreach (var invoke in invokes.Where(i => i.due <= now).ToList())
			{
				invokes.Remove(invoke);
				if (invoke.rate > 0f)
				{
					invokes.Add(invoke with { due = invoke.due + invoke.rate });
				}
				Call(invoke.script, invoke.method);
			}
			if (next >= 0)
			{
				Load(next);
			}
		}

		// Object a's scripts get the contact with object b, when both are active.
		public static void Touch(GameObject a, GameObject b)
		{
			if (a.activeSelf && b.activeSelf)
			{
				foreach (var script in a.components.OfType<MonoBehaviour>().ToList())
				{
					Call(script, "OnTriggerEnter", b.GetComponent<Collider>());
					Call(script, "OnCollisionEnter", new Collision { gameObject = b });
				}
			}
		}

		private static void Call(MonoBehaviour script, string method, params object[] args)
		{
			var key = (script.GetType(), method);
			if (!methods.TryGetValue(key, out var info))
			{
				methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			}
			info?.Invoke(script, args);
		}
	}
}
