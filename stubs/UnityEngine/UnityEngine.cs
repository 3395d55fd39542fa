// Stand-in for the Unity engine: plain in-memory versions of the members that the game's scripts call.
// No rendering, sound or physics; Engine.cs beside this file holds the frame loop.
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// The copy keeps the original's name, unlike Unity, which adds "(Clone)" to it.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = (GameObject)original.MemberwiseClone();
			copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			copy.components.ForEach(c => c.gameObject = copy);
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Objects.Add(copy);
			return copy;
		}

		/// <summary>
		/// Takes the object out of the scene at once, unlike Unity, which destroys it after the
		/// current frame's updates. A component passed here stays where it is, where Unity would
		/// remove it.
		/// </summary>
		public static void Destroy(Object obj) => Engine.Objects.Remove(obj as GameObject);
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public Transform transform { get; internal set; }

		public void SetActive(bool value) => activeSelf = value;

		public bool CompareTag(string tag) => this.tag == tag;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, 0f);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		public void Translate(Vector3 translation) => position += rotation * translation;

		public void Rotate(Vector3 eulers) => rotation *= Quaternion.Euler(eulers);
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour
	{
	}

	public class Animator : Behaviour
	{
	}

	public class Material : Object
	{
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 forward => new Vector3(0f, 0f, 1f);

		public static Vector3 back => new Vector3(0f, 0f, -1f);

		public static Vector3 left => new Vector3(-1f, 0f, 0f);

		public static Vector3 right => new Vector3(1f, 0f, 0f);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		private N.Quaternion q;

		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

		// Turns about Z, then X, then Y, by degrees.
		public static Quaternion Euler(Vector3 e) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(e.y * Degree, e.x * Degree, e.z * Degree) };

		private const float Degree = System.MathF.PI / 180f;

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

		public static Vector3 operator *(Quaternion a, Vector3 v)
		{
			var r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), a.q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Time
	{
		public static float deltaTime;

		public static float timeScale = 1f;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory, unlike Unity, which saves them to disk between runs.
		/// </summary>
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Random
	{
		public static int Range(int minInclusive, int maxExclusive) => System.Random.Shared.Next(minInclusive, maxExclusive);
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Application
	{
		public static void Quit()
		{
			System.Console.WriteLine("quit");
			Engine.Quit = true;
		}

		public static void OpenURL(string url) => System.Console.WriteLine("open " + url);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
	}
}
