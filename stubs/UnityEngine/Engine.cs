// Stand-in for the Unity engine: the frame loop a host drives (Engine), Time, Application, Debug, Screen and LayerMask.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What a host calls to do Unity's part: build a scene, then run frames.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static float fixedTimeLeft;

		public static string levelRequested;
		public static bool quitRequested;

		public static void Step(float dt)
		{
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			Time.frameCount++;
			RunStarts();
			fixedTimeLeft += Time.deltaTime;
			float frameDelta = Time.deltaTime;
			while (fixedTimeLeft >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedTimeLeft -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				CallAll("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;
			CallAll("Update");
			Coroutine.ResumeAll();
			Animation.Tick(Time.deltaTime);
			CallAll("LateUpdate");
			GUI.BeginFrame();
			// OnGUI runs once a frame here, while Unity calls it at least twice a frame (for the
			// Layout and Repaint events) and again for each input event.
			CallAll("OnGUI");
			GUI.EndFrame();
			DestroyDue();
			if (levelRequested != null)
				Application.loadedLevelName = levelRequested;
			AudioSource.Tick(dt);
			MovieTexture.Tick(dt);
			Input.EndFrame();
		}

		public static void Run(float seconds, float dt = 1f / 30f)
		{
			int frames = Mathf.RoundToInt(seconds / dt);
			for (int i = 0; i < frames; i++)
				Step(dt);
		}

		// Empties the scene and resets time, input, GUI and the requests; levelName becomes the loaded level's name.
		public static void Reset(string levelName = "")
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			Coroutine.running.Clear();
			fixedTimeLeft = 0;
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = Time.unscaledDeltaTime = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			levelRequested = null;
			quitRequested = false;
			Application.loadedLevelName = levelName;
			Physics.Reset();
			Input.Reset();
			GUI.Reset();
			MovieTexture.Reset();
		}

		// Takes the object out of the scene: it gets no messages and no Find sees it; Instantiate copies it in.
		public static void MakePrefab(GameObject gameObject)
		{
			gameObject.isPrefab = true;
		}

		public static void SetLayerName(int layer, string name)
		{
			LayerMask.names[layer] = name;
		}

		internal static IEnumerable<T> Active<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					found.AddRange(go.GetComponents<T>());
			return found;
		}

		static void RunStarts()
		{
			for (bool ran = true; ran; )
			{
				ran = false;
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (b.awoken && !b.started && !b.destroyed && b.isEnabled && b.gameObject.activeInHierarchy)
					{
						b.started = true;
						ran = true;
						CallMessage(b, "Start", null);
					}
			}
		}

		static void CallAll(string message)
		{
			behaviours.RemoveAll(b => b.destroyed);
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && !b.destroyed && b.isEnabled && b.gameObject.activeInHierarchy)
					CallMessage(b, message, null);
		}

		static void DestroyDue()
		{
			foreach (KeyValuePair<Object, float> due in destroyQueue.ToArray())
				if (due.Value <= Time.time + 1e-5f)
				{
					destroyQueue.Remove(due);
					// Unity refuses to destroy a Transform and logs an error, while here the entry
					// is dropped without a message.
					if (!(due.Key is Transform))
						due.Key.DestroyNow();
				}
		}

		// The message is looked up on the most derived type that declares the name, walking up base types.
		internal static void CallMessage(Component target, string message, object value)
		{
			Type type = target.GetType();
			string key = type.FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue(key, out method))
			{
				for (Type t = type; method == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
				messages[key] = method;
			}
			if (method == null)
				return;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			object result;
			try
			{
				result = method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.ToString());
				return;
			}
			if (result is IEnumerator && target is MonoBehaviour)
				((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
		}

		// What the inspector would give a script's field that is null: arrays and lists empty, strings "",
		// a new GUIStyle, AnimationCurve or [Serializable] class.
		internal static void SetSerializedDefaults(object script)
		{
			for (Type t = script.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (IsSerialized(f) && f.GetValue(script) == null)
						f.SetValue(script, DefaultValue(f.FieldType, 0));
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			return !f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && (f.IsPublic || f.IsDefined(typeof(SerializeField), false));
		}

		static object DefaultValue(Type type, int depth)
		{
			if (type == typeof(string))
				return "";
			if (type.IsArray)
				return Array.CreateInstance(type.GetElementType(), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
				return Activator.CreateInstance(type);
			if (depth < 4 && type.IsClass && !type.IsAbstract && !typeof(Object).IsAssignableFrom(type)
				&& (type == typeof(GUIStyle) || type == typeof(AnimationCurve) || type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
				&& type.GetConstructor(Type.EmptyTypes) != null)
			{
				object made = Activator.CreateInstance(type);
				if (type.Assembly != typeof(Engine).Assembly)
					foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (IsSerialized(f) && f.GetValue(made) == null)
							f.SetValue(made, DefaultValue(f.FieldType, depth + 1));
				return made;
			}
			return null;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>
		/// This advances only by the dt a host passes to Engine.Step, while Unity reads the real
		/// clock for this value.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }
	}

	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		/// <summary>
		/// This is fixed at false, while Unity gives true when the game runs inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		// Records the request; the host loads the scene (Engine.levelRequested).
		public static void LoadLevel(string name)
		{
			Engine.levelRequested = name;
		}

		public static void LoadLevel(int index)
		{
			Engine.levelRequested = index.ToString();
		}

		public static void Quit()
		{
			Engine.quitRequested = true;
		}

		/// <summary>
		/// The callback gets the message with the Warning or Error prefix that Debug adds and an
		/// empty stack trace, while Unity passes the bare message and its stack trace.
		/// </summary>
		internal static void Log(string condition, LogType type)
		{
			Console.WriteLine(condition);
			LogCallback callback = logMessageReceived;
			if (callback != null)
				callback(condition, "", type);
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild { get; set; } = true;

		public static void Log(object message)
		{
			Application.Log(message == null ? "Null" : message.ToString(), LogType.Log);
		}

		public static void LogWarning(object message)
		{
			Application.Log("Warning: " + message, LogType.Warning);
		}

		public static void LogError(object message)
		{
			Application.Log("Error: " + message, LogType.Error);
		}

		/// <summary>
		/// Both this and DrawLine draw nothing here, while Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These stay 1280 by 720 until SetResolution is called, while Unity reports the size of
		/// the actual window or display.
		/// </summary>
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool lockCursor { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public struct LayerMask
	{
		internal static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
			null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
			null, null, null, null, null, null, null, null };

		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int value)
		{
			LayerMask mask;
			mask.value = value;
			return mask;
		}

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(names, layerName);
		}
	}
}
