// Stands in for the Unity engine: only the members the scripts and the example call, with no frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Marks the object destroyed at once, so it tests false straight away; Unity destroys it
		/// only at the end of the frame.
		/// </summary>
		public static void Destroy(Object o) => o.destroyed = true;

		// Clones the prefab's components onto a new GameObject and wakes the clone.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only GameObject originals work here and the position and rotation are ignored,
			// whereas Unity clones any Object and places the clone.
			var prefab = (GameObject)original;
			var clone = new GameObject(prefab.name + "(Clone)");
			foreach (var component in prefab.components.Where(c => !(c is Transform))) {
				var copy = (Component)component.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.SendMessage("Awake");
			return clone;
		}

		internal void Call(string methodName) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName) {
			foreach (var component in components) component.Call(methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message) => Debug.Log(message);

		/// <summary>
		/// Blocks the caller for the delay, then calls the method; Unity returns at once and calls
		/// it later from the frame loop.
		/// </summary>
		public void Invoke(string methodName, float time) {
			Thread.Sleep(TimeSpan.FromSeconds(time));
			Call(methodName);
		}
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;
		public Transform GetChild(int index) => children[index];
		public void SetParent(Transform parent) => parent.children.Add(this);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine($"[{DateTime.Now:HH:mm:ss.f}] {message}");
	}

	public class Camera : Component
	{
		public static Camera main { get; } = new Camera();
		public float aspect;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public void Play() => Debug.Log("AudioSource plays " + gameObject.name);
	}

	public static class Application
	{
		static readonly string[] levels = { "Main Menu", "Game Play" };
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName => levels[loadedLevel];

		public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(levels, name));

		public static void LoadLevel(int index) {
			loadedLevel = index;
			Debug.Log("LoadLevel " + loadedLevelName);
		}

		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	// Kept in a plain file in the working folder, so that values outlive the program.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> prefs = File.Exists(file)
			? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value) {
			prefs[key] = value;
			Save();
		}

		public static void DeleteAll() {
			prefs.Clear();
			Save();
		}

		static void Save() => File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
