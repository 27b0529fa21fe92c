// Plain stand-in for the Unity engine, which can't run here: only what the game calls; no physics, rendering or sound.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) => (this.x, this.y) = (x, y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 zero => new Vector3();
		public static float Distance(Vector3 a, Vector3 b) => System.MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public static class Random
	{
		static readonly System.Random random = new();

		public static float value => (float)random.NextDouble();
		public static float Range(float min, float max) => min + (max - min) * value;
	}

	public static class Time { public static float deltaTime; }
	public static class Input { public static Vector3 mousePosition; }
	public static class Screen { public static int width = 800, height = 600; }

	public class Object
	{
		public static implicit operator bool(Object o) => o is not null;

		public static GameObject Instantiate(GameObject original)
		{
			var clone = new GameObject(original.name) { tag = original.tag };
			// Keeps the original's name and copies only its components; Unity adds (Clone) to the
			// clone's name and also copies child objects.
			clone.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			clone.components.ForEach(c => c.gameObject = clone);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		static readonly HashSet<MonoBehaviour> started = new();

		// The engine's frame: Start on each new script, then Update on each, found by name as in Unity.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			// Scripts on inactive objects run too, and only public Start and Update are found;
			// Unity skips inactive objects and calls private ones as well.
			var scripts = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var script in scripts)
				if (started.Add(script))
					Call(script, "Start");
			foreach (var script in scripts)
				Call(script, "Update");
		}

		static void Call(MonoBehaviour script, string name) => script.GetType().GetMethod(name)?.Invoke(script, null);
	}

	public class GameObject : Object
	{
		public static List<GameObject> all = new();

		public string name, tag;
		public bool activeSelf = true;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform => GetComponent<Transform>();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// Throws when no object has the tag, where Unity returns null.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => all.First(g => g.tag == tag);
	}

	public class Transform : Component
	{
		public Vector3 position, localEulerAngles, localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }

		/// <summary>
		/// Throws when no child has the name, where Unity returns null.
		/// </summary>
		public Transform Find(string name) => GameObject.all.First(g => g.transform.parent == this && g.name == name).transform;
	}

	public class Material { public Vector2 mainTextureOffset; }
	public class Renderer : Component { public Material material = new(); }
	public class TextMesh : Component { public string text = ""; }
	public class ParticleEmitter : Component { public bool emit; }

	public class ParticleSystem : Component
	{
		public int plays;
		public void Play() => plays++;
	}

	public class AudioSource : Component
	{
		public float pitch = 1;
		public int plays;
		public void Play() => plays++;
	}
}
