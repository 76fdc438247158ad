// Stand-in for the Unity engine: only what the scripts call, and what a host needs to run them. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { None, Return, Escape, Space }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;
	}

	public class Sprite : Object
	{
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;
		internal List<(IEnumerator routine, float resumeAt)> coroutines = new List<(IEnumerator, float)>();

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		// Calls a message by name, private ones too; one that returns IEnumerator runs as a coroutine.
		internal void Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method?.Invoke(this, null) is IEnumerator routine)
			{
				StartCoroutine(routine);
			}
		}

		internal void ResumeCoroutines()
		{
			foreach (var coroutine in coroutines.Where(c => c.resumeAt <= Time.time).ToArray())
			{
				coroutines.Remove(coroutine);
				StartCoroutine(coroutine.routine);
			}
		}
	}

	public class GameObject : Object
	{
		public static readonly List<GameObject> all = new List<GameObject>();	// the loaded scene's objects
		public readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		// As Unity's serializer does, the new component's public arrays and strings start empty.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.GetValue(component) == null && (f.FieldType.IsArray || f.FieldType == typeof(string))))
			{
				field.SetValue(component, field.FieldType.IsArray ? Array.CreateInstance(field.FieldType.GetElementType(), 0) : "");
			}
			components.Add(component);
			return component;
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
			{
				return;
			}
			activeSelf = value;
			if (value)
			{
				Enable();
				return;
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				behaviour.coroutines.Clear();
			}
		}

		// A missing receiver is ignored, as with DontRequireReceiver.
		public void SendMessage(string message, SendMessageOptions options)
		{
			Array.ForEach(Behaviours(), b => b.Send(message));
		}

		internal MonoBehaviour[] Behaviours()
		{
			return components.OfType<MonoBehaviour>().ToArray();
		}

		// Awake once, then OnEnable, on each component.
		internal void Enable()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.awake)
				{
					behaviour.awake = true;
					behaviour.Send("Awake");
				}
				behaviour.Send("OnEnable");
			}
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Input
	{
		internal static KeyCode[] released;

		public static bool GetKeyUp(KeyCode key)
		{
			return key != KeyCode.None && released.Contains(key);
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static void SetString(string key, string value)
		{
			strings[key] = value;
		}

		public static string GetString(string key)
		{
			return strings.TryGetValue(key, out string value) ? value : "";
		}
	}

	public static class Application
	{
		// Prints the address in the platform's URL handler's place.
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel => Environment.GetEnvironmentVariable("DEVICE_MODEL") ?? "Desktop PC";
	}

	// The host's part: one call runs a frame of the given length, as Unity's player loop does.
	public static class PlayerLoop
	{
		public static void RunFrame(float length, params KeyCode[] released)
		{
			Time.deltaTime = length;
			Time.time += length;
			Input.released = released;
			foreach (MonoBehaviour behaviour in Awake(false))
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
			Array.ForEach(Awake(true), b => b.Send("Update"));
			Array.ForEach(Awake(true), b => b.ResumeCoroutines());
			Array.ForEach(Awake(true), b => b.Send("LateUpdate"));
			SceneManagement.SceneManager.LoadPending();
		}

		static MonoBehaviour[] Awake(bool started)
		{
			return GameObject.all.SelectMany(o => o.Behaviours().Where(b => o.activeSelf && b.awake && b.started == started)).ToArray();
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static readonly Dictionary<int, Action> buildScenes = new Dictionary<int, Action>();	// the host's builders by build index
		public static int current = -1;
		static int? pending;

		public static void LoadScene(int sceneBuildIndex)
		{
			if (buildScenes.ContainsKey(sceneBuildIndex))
			{
				pending = sceneBuildIndex;
			}
			else
			{
				Console.Error.WriteLine("Scene " + sceneBuildIndex + " is not in the build");
			}
		}

		// At the end of a frame: the old scene is destroyed, the new one built and its active objects woken.
		public static void LoadPending()
		{
			if (pending == null)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in GameObject.all.SelectMany(o => o.Behaviours()).Where(b => b.awake))
			{
				behaviour.Send("OnDestroy");
			}
			GameObject.all.Clear();
			current = pending.Value;
			pending = null;
			buildScenes[current]();
			foreach (GameObject gameObject in GameObject.all.Where(o => o.activeSelf).ToArray())
			{
				gameObject.Enable();
			}
		}
	}
}
