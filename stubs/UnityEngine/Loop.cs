// Stand-in of the Unity engine's player loop, time, input, screen, saved settings and log (not the engine).
// PlayerLoop is the stand-in's own: the host (or a test) builds scenes and runs frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static double fixedSteps;
		internal static int levelToLoad = -1;

		// Построители сцен по их номеру; задаёт хост.
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static bool quit;

		internal static void Register(GameObject go)
		{
			go.inScene = true;
			objects.Add(go);
			foreach (Component c in go.components)
				if (c is MonoBehaviour mb) pending.Add(mb);
			foreach (Transform child in go.transform) Register(child.gameObject);
		}

		// Делает объект образцом (prefab): он уходит со сцены, его копии Instantiate возвращаются на неё.
		public static void MakePrefab(GameObject go)
		{
			go.inScene = false;
			objects.Remove(go);
			pending.RemoveAll(mb => mb.gameObject == go);
			foreach (Transform child in go.transform) MakePrefab(child.gameObject);
		}

		internal static IEnumerable<T> FindComponents<T>() where T : Component
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is T t && !c.destroyed) yield return t;
		}

		public static void LoadLevel(int index)
		{
			if (!scenes.TryGetValue(index, out Action build))
			{
				Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.root().keep) DestroyNow(go);
			Application.loadedLevel = index;
			build();
		}

		static GameObject root(this GameObject go) { return go.transform.root.gameObject; }

		public static void Reset()
		{
			objects.Clear();
			pending.Clear();
			coroutines.Clear();
			destroys.Clear();
			scenes.Clear();
			fixedSteps = 0;
			levelToLoad = -1;
			quit = false;
			Time.Reset();
			Input.Reset();
			Screen.width = 1024;
			Screen.height = 600;
			PlayerPrefs.DeleteAll();
			Physics.Reset();
			Application.loadedLevel = 0;
			GUI.click = null;
			GUI.color = Color.white;
			QualitySettings.currentLevel = QualityLevel.Good;
			RenderSettings.fog = false;
		}

		public static void Frames(int count) { for (int i = 0; i < count && !quit; i++) Frame(); }

		public static void Frame()
		{
			Time.Advance();
			StartPending();
			fixedSteps += Time.timeScale;
			float frameDelta = Time.deltaTime;
			// В FixedUpdate deltaTime — фиксированный шаг, при любой шкале времени.
			Time.deltaTime = Time.fixedDeltaTime;
			while (fixedSteps >= 1 - 1e-6)
			{
				fixedSteps -= 1;
				Call("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;
			Call("Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.Alive) { coroutines.Remove(co); continue; }
				if (!co.Ready) continue;
				co.Step();
				if (co.done) coroutines.Remove(co);
			}
			foreach (Component c in FindComponents<Component>()) c.EngineTick();
			Call("LateUpdate");
			// OnGUI runs once per frame here, unlike Unity, which calls it for each GUI event,
			// layout and repaint at least.
			Call("OnGUI");
			GUI.click = null;
			Input.EndFrame();
			foreach (var d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			if (levelToLoad >= 0)
			{
				int level = levelToLoad;
				levelToLoad = -1;
				LoadLevel(level);
			}
		}

		/// <summary>
		/// Awake is deferred to the start of the next Frame after an object is registered, unlike
		/// Unity, which calls Awake at once when an active object is loaded or instantiated; Start
		/// then follows in the same pass.
		/// </summary>
		static void StartPending()
		{
			var list = pending.ToArray();
			foreach (MonoBehaviour mb in list)
				if (mb && mb.gameObject.activeInHierarchy && !mb.awoken)
				{
					mb.awoken = true;
					Messages.Call(mb, "Awake", null, false);
				}
			foreach (MonoBehaviour mb in list)
			{
				if (!mb) { pending.Remove(mb); continue; }
				if (!mb.awoken || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
				pending.Remove(mb);
				mb.started = true;
				Messages.Call(mb, "Start", null, false);
			}
		}

		// Скрипт, включённый посреди прохода, получает вызов только в следующем кадре.
		static void Call(string method)
		{
			Func<MonoBehaviour, bool> ready = mb => mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed;
			foreach (MonoBehaviour mb in new List<MonoBehaviour>(FindComponents<MonoBehaviour>()).FindAll(mb => ready(mb)))
				if (ready(mb)) Messages.Call(mb, method, null, false);
		}

		internal static void ScheduleDestroy(Object obj, float time)
		{
			destroys.Add(new KeyValuePair<Object, float>(obj, time));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				go.transform.SetParentRaw(null);
				objects.Remove(go);
			}
			else if (obj is Transform t) { DestroyNow(t.gameObject); return; }
			else if (obj is Component c) c.gameObject.components.Remove(c);
			obj.destroyed = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get; private set; }
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }

		/// <summary>
		/// Each frame advances game time by exactly fixedDeltaTime times timeScale, for example
		/// 0.02 s at scale 1, so one FixedUpdate runs per frame; Unity measures deltaTime from real
		/// elapsed time and lets fixedDeltaTime be set.
		/// </summary>
		internal static void Advance()
		{
			frameCount++;
			deltaTime = fixedDeltaTime * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { deltaTime = 0; time = 0; timeScale = 1f; frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public enum KeyCode { A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public static class Input
	{
		// Состояние устройств задаёт хост (или тест) перед кадром.
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;
		static readonly HashSet<string> lastKeys = new HashSet<string>();
		static readonly HashSet<string> lastButtons = new HashSet<string>();

		static string Name(KeyCode key)
		{
			switch (key)
			{
				case KeyCode.UpArrow: return "up";
				case KeyCode.DownArrow: return "down";
				case KeyCode.RightArrow: return "right";
				case KeyCode.LeftArrow: return "left";
				default: return ((char)key).ToString();
			}
		}

		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(string name) { return keys.Contains(name) && !lastKeys.Contains(name); }
		public static bool GetKeyUp(string name) { return !keys.Contains(name) && lastKeys.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }

		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName) && !lastButtons.Contains(buttonName); }
		/// <summary>
		/// An axis the host has not set reads 0 and a set value comes back unsmoothed; Unity throws
		/// for an axis missing from its input settings and smooths keyboard axes.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

		public static int touchCount { get { return touches.Length; } }

		internal static void EndFrame()
		{
			lastKeys.Clear();
			lastKeys.UnionWith(keys);
			lastButtons.Clear();
			lastButtons.UnionWith(buttons);
		}

		internal static void Reset()
		{
			keys.Clear(); buttons.Clear(); axes.Clear(); lastKeys.Clear(); lastButtons.Clear();
			touches = new Touch[0];
			acceleration = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are settable fields starting at 1024 by 600; Unity's are read-only and report the
		/// real window.
		/// </summary>
		public static int width = 1024;
		public static int height = 600;
	}

	public static class SystemInfo
	{
		public static int processorCount { get { return Environment.ProcessorCount; } }
	}

	// Сохранённые настройки: в памяти, отсутствующий ключ читается как 0.
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
		// Для хоста: все ключи со значениями.
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { PlayerLoop.levelToLoad = index; }
		public static void Quit() { Debug.Log("Application.Quit"); PlayerLoop.quit = true; }
		/// <summary>
		/// This only logs the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(System.Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogError(object message) { Console.WriteLine("Error: " + System.Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogException(Exception exception)
		{
			string at = exception.StackTrace == null ? "" : exception.StackTrace.Split('\n')[0].Trim();
			LogError(exception.GetType().Name + ": " + exception.Message + " " + at);
		}
	}
}
