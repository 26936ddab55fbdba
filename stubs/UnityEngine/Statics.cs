// Stand-in for the Unity engine's static services (Time, Application, Input, Screen, PlayerPrefs,
// Resources, Physics, Debug, settings): plain values, with what the host sets (touches, keys,
// orientation, network) and what the engine keeps (prefs in a file under the data folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Static state that Engine and the host change between frames; PlayerPrefs.Load reads the
	/// prefs file and each SetInt rewrites it, and Physics.Raycast walks Engine's objects.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = Engine.FrameTime;
		internal static float levelStart;
		public static float timeSinceLevelLoad => time - levelStart;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int targetFrameRate = 30;
		public static bool isEditor => false;
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static readonly List<string> openedUrls = new List<string>();

		public static void LoadLevel(int index) => Engine.RequestLevel(index);
		public static void LoadLevel(string name)
		{
			int index = Engine.Scenes.FindIndex(s => s.name == name);
			if (index < 0) Debug.LogError($"Level '{name}' couldn't be loaded because it is not in the scene list.");
			else Engine.RequestLevel(index);
		}
		/// <summary>
		/// Records and prints the address instead of opening it as the engine does.
		/// </summary>
		public static void OpenURL(string url)
		{
			openedUrls.Add(url);
			Console.WriteLine("[open] " + url);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public class Gyroscope
	{
		public Vector3 gravity;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static DeviceOrientation deviceOrientation = DeviceOrientation.Portrait;
		public static readonly Gyroscope gyro = new Gyroscope();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
		/// <summary>
		/// Mouse buttons always read as up and every axis as 0; the engine reports real input.
		/// </summary>
		public static bool GetMouseButton(int button) => false;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static float GetAxis(string axisName) => 0;

		internal static void Reset()
		{
			touches = new Touch[0];
			keysDown.Clear();
			deviceOrientation = DeviceOrientation.Portrait;
			gyro.gravity = new Vector3(0, -1, 0);
		}
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
		public static float dpi = 326;
	}

	public static class SystemInfo
	{
		public static string operatingSystem = "iPhone OS 9.3";
	}

	public static class QualitySettings
	{
		static int level = 3;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;
		public static int GetQualityLevel() => level;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static bool fog;
		public static Color fogColor;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class Debug
	{
		public static readonly List<string> errors = new List<string>();
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message)
		{
			errors.Add(message.ToString());
			Console.Error.WriteLine("Error: " + message);
		}
		public static void LogException(Exception e) => LogError(e.ToString());
	}

	// Kept as name=value lines in prefs.txt under the data folder.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

		internal static void Load()
		{
			values.Clear();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
					if (line.IndexOf('=') is int eq && eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
		}
		static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value));
		}
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
		/// <summary>
		/// Rewrites the whole file on every set, while the engine keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { values[key] = value.ToString(); Save(); }
	}

	// Text assets are Resources/<name>.txt beside the program.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = path } : null;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit2D
	{
		public Transform transform => null;
		public static implicit operator bool(RaycastHit2D hit) => false;
	}

	public static class Physics
	{
		// The nearest enabled collider of an active object, on a layer in the mask, that the ray
		// crosses.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0).ToArray())
				foreach (Collider c in o.GetComponents<Collider>())
					if (c.enabled && c.bounds.IntersectRay(ray, out float d) && d <= maxDistance && d < hitInfo.distance)
						hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			return hitInfo.collider != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// Never hits: the result is always false with a null transform.
		/// </summary>
		public static RaycastHit2D GetRayIntersection(Ray ray, float distance, int layerMask) => new RaycastHit2D();
	}
}
