// Stand-in for Unity: the player loop, simulated time, fed input, and the platform classes
// (Application, Cursor, Debug, Screen, QualitySettings, PlayerPrefs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Not part of Unity: the engine's own loop, which the example drives in Unity's place.
	/// </summary>
	public static class Host
	{
		public const float FrameTime = 0.02f;
		static List<Action> posted = new List<Action> ();

		public static bool HasQuit { get; internal set; }

		/// <summary>
		/// Runs an action at the start of the next frame, where Unity's event system handles
		/// clicks, pointer and trigger events.
		/// </summary>
		public static void Post (Action action)
		{
			posted.Add (action);
		}

		/// <summary>
		/// One frame: posted events, Start for behaviours that have not started, Update, LateUpdate,
		/// then the scene loads asked for during the frame.
		/// </summary>
		public static void Frame ()
		{
			Time.frameCount++;
			Time.unscaledTime += FrameTime;
			Input.NextFrame ();
			List<Action> actions = posted;
			posted = new List<Action> ();
			foreach (Action action in actions) {
				try {
					action ();
				} catch (Exception e) {
					Debug.LogException (e);
				}
			}
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ().Where (b => !b.started)) {
				if (!Runs (b)) continue;
				b.started = true;
				b.Call ("Start");
			}
			foreach (string message in new[] { "Update", "LateUpdate" })
				foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour> ())
					if (Runs (b)) b.Call (message);
			SceneManager.ApplyPendingLoads ();
		}

		/// <summary>
		/// Checked before each call, since an earlier call in the frame may have turned it off.
		/// </summary>
		static bool Runs (MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		/// <summary>
		/// Takes an object out of every scene, as a prefab asset is.
		/// </summary>
		public static GameObject Prefab (GameObject go)
		{
			go.Detach ();
			return go;
		}
	}

	public static class Time
	{
		public static float timeScale = 1.0f;
		public static int frameCount { get; internal set; }
		public static float unscaledTime { get; internal set; }

		public static float deltaTime {
			get { return Host.FrameTime * timeScale; }
		}

		public static float unscaledDeltaTime {
			get { return Host.FrameTime; }
		}
	}

	/// <summary>
	/// Reports for one frame the buttons (and key names) that the host pressed before it.
	/// </summary>
	public static class Input
	{
		static HashSet<string> pressed = new HashSet<string> ();
		static HashSet<string> current = new HashSet<string> ();

		public static void Press (string buttonName)
		{
			pressed.Add (buttonName);
		}

		internal static void NextFrame ()
		{
			current = pressed;
			pressed = new HashSet<string> ();
		}

		public static bool GetButtonUp (string buttonName)
		{
			return current.Contains (buttonName);
		}

		public static bool GetButtonDown (string buttonName)
		{
			return current.Contains (buttonName);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return current.Contains (key.ToString ());
		}
	}

	public static class Application
	{
		public static void Quit ()
		{
			Host.HasQuit = true;
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogException (Exception exception)
		{
			Console.WriteLine ("Exception: " + exception.GetType ().Name + ": " + exception.Message);
		}
	}

	public struct Resolution
	{
		public int width, height, refreshRate;

		public override string ToString ()
		{
			return string.Format ("{0} x {1} @ {2}Hz", width, height, refreshRate);
		}
	}

	/// <summary>
	/// A display with a short fixed list of modes.
	/// </summary>
	public static class Screen
	{
		public static bool fullScreen = true;

		public static Resolution[] resolutions {
			get {
				return new[] {
					new Resolution { width = 1280, height = 720, refreshRate = 60 },
					new Resolution { width = 1920, height = 1080, refreshRate = 60 }
				};
			}
		}

		public static Resolution currentResolution {
			get { return resolutions [1]; }
		}
	}

	public static class QualitySettings
	{
		public static string[] names {
			get { return new[] { "Low", "Medium", "High" }; }
		}

		public static int GetQualityLevel ()
		{
			return 2;
		}
	}

	/// <summary>
	/// Kept in a plain file in the working directory, one "key type value" line a value.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, object> ();
				if (File.Exists (FileName))
					foreach (string[] f in File.ReadAllLines (FileName).Select (l => l.Split ('\t'))) {
						values [f [0]] = f [1] == "int" ? int.Parse (f [2], CultureInfo.InvariantCulture)
							: f [1] == "float" ? (object)float.Parse (f [2], CultureInfo.InvariantCulture) : f [2];
					}
				return values;
			}
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			Values [key] = value;
		}

		public static void SetString (string key, string value)
		{
			Values [key] = value;
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey (key);
		}

		public static float GetFloat (string key)
		{
			return Convert.ToSingle (Values [key], CultureInfo.InvariantCulture);
		}

		public static void Save ()
		{
			File.WriteAllLines (FileName, Values.Select (v => string.Join ("\t", v.Key,
				v.Value is int ? "int" : v.Value is float ? "float" : "string", Convert.ToString (v.Value, CultureInfo.InvariantCulture))));
		}
	}
}
