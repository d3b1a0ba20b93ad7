// Stand-in for the Unity player (UnityEngine): the frame loop that a host drives (Engine), time, the
// pointer, the screen, the application, the device id, the log and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	// What Unity does between frames: the host points it, then runs frames
	public static class Engine
	{
		internal static readonly List<MonoBehaviour> sBehaviours = new List<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> sStarted = new HashSet<MonoBehaviour>();
		static readonly List<Action> sPending = new List<Action>();
		static bool sWasDown;
		internal static bool sUp;

		public static bool pointerDown;
		public static Vector2 pointer = new Vector2(-100, -100);

		// A new scene: no objects, no scripts, nothing pending, time at 0
		public static void Reset()
		{
			GameObject.sScene.Clear();
			sBehaviours.Clear();
			sStarted.Clear();
			sPending.Clear();
			pointerDown = sWasDown = sUp = false;
			Time.time = 0;
			Camera.main = null;
			Application.loadedLevelName = null;
			GUI.drawn.Clear();
		}

		// A native event (a plug-in's answer) comes through at the start of the next frame
		internal static void Later(Action lEvent)
		{
			sPending.Add(lEvent);
		}

		public static void Frame(float deltaTime)
		{
			sUp = sWasDown && !pointerDown;
			sWasDown = pointerDown;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<Action> lEvents = new List<Action>(sPending);
			sPending.Clear();
			foreach (Action lEvent in lEvents) lEvent();
			GUI.drawn.Clear();
			List<MonoBehaviour> lScripts = new List<MonoBehaviour>(sBehaviours);
			foreach (MonoBehaviour lScript in lScripts)
				if (sStarted.Add(lScript)) Call(lScript, "Start");
			foreach (MonoBehaviour lScript in lScripts) Call(lScript, "Update");
			// OnGUI runs once per frame here, after every Update. Unity calls it at least twice
			// per frame (layout, then repaint), plus once for each input event.
			foreach (MonoBehaviour lScript in lScripts) Call(lScript, "OnGUI");
		}

		static void Call(MonoBehaviour lScript, string lMessage)
		{
			MethodInfo lMethod = lScript.GetType().GetMethod(lMessage, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (lMethod != null) lMethod.Invoke(lScript, null);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		public static bool multiTouchEnabled { get; set; }
		/// <summary>
		/// Always 0 in this stub. Unity reports the fingers actually on a touch screen.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.pointerDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.sUp; }
	}

	public class Event
	{
		public Vector2 mousePosition { get { return Engine.pointer; } }
		public static Event current { get; } = new Event();
	}

	public static class Screen
	{
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
		public static int sleepTimeout { get; set; }
	}

	public enum RuntimePlatform { IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		/// <summary>
		/// Fixed to LinuxPlayer here, unlike Unity, which reports the platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool runInBackground { get; set; }
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "MacaoPao");
		// The level last asked for: the host ends the scene on it
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name)
		{
			// Only records the name. Unity loads that level and drops the current scene's objects;
			// here the scene stays until Engine.Reset.
			loadedLevelName = name;
		}

		public static void CaptureScreenshot(string filename)
		{
			Directory.CreateDirectory(persistentDataPath);
			// Writes a blank black image the size of Screen, unlike Unity, which captures what was
			// rendered.
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false).EncodeToPNG());
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get; } = DeviceId();

		static string DeviceId()
		{
			string lMachine = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
			return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(lMachine))).ToLowerInvariant();
		}
	}

	// Like a Unity player, the log goes to Player.log in the data folder
	public static class Debug
	{
		public static void Log(object message)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.AppendAllText(Path.Combine(Application.persistentDataPath, "Player.log"), message + "\n");
		}
	}

	public static class PlayerPrefs
	{
		static string sFile;
		static Dictionary<string, string> sPrefs;

		static Dictionary<string, string> Prefs()
		{
			string lFile = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
			if (lFile != sFile)
			{
				sFile = lFile;
				sPrefs = File.Exists(lFile) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(lFile)) : new Dictionary<string, string>();
			}
			return sPrefs;
		}

		public static string GetString(string key, string defaultValue)
		{
			string lValue;
			return Prefs().TryGetValue(key, out lValue) ? lValue : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Prefs()[key] = value;
		}

		public static void Save()
		{
			Dictionary<string, string> lPrefs = Prefs();
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(sFile, JsonSerializer.Serialize(lPrefs));
		}
	}
}
