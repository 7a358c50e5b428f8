// Stand-in for the Unity engine (not Unity's code): Application, Debug (prints to standard
// output), Input and Touch (set by the host through EngineHost), Screen (1080 wide, a portrait
// phone), and a Camera that looks straight down: screen point (x, y) is ground point (x, 0, y) in
// world units, and Physics.Raycast hits the ground plane y = 0.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	// Numbered as the engine numbers them, so saved values keep their meaning.
	public enum SystemLanguage
	{
		English = 10,
		French = 14,
		Portuguese = 28,
		Spanish = 34,
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static class Application
	{
		/// <summary>
		/// The PERSISTENT_DATA_PATH environment variable when set, else a folder under the user's
		/// local application data. Created if missing.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
				{
					string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
						Environment.SpecialFolderOption.DoNotVerify);
					if (string.IsNullOrEmpty(root)) root = Path.GetTempPath();
					path = Path.Combine(root, identifier);
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>From the user's UI culture: French, Spanish or Portuguese, else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "fr": return SystemLanguage.French;
					case "es": return SystemLanguage.Spanish;
					case "pt": return SystemLanguage.Portuguese;
					default: return SystemLanguage.English;
				}
			}
		}

		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string version => "1.0";

		public static string identifier => "com.example.game";

		/// <summary>Opens nothing: prints the address.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message ?? "Null"); }

		public static void LogWarning(object message) { Console.WriteLine("Warning: " + (message ?? "Null")); }

		public static void LogError(object message) { Console.WriteLine("Error: " + (message ?? "Null")); }
	}

	/// <summary>One finger on the screen, in pixels (origin bottom left).</summary>
	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	/// <summary>What the host set in EngineHost for this frame.</summary>
	public static class Input
	{
		public static bool GetButton(string buttonName) => EngineHost.HeldButtons.Contains(buttonName);

		public static bool GetMouseButton(int button) => button == 0 && EngineHost.MouseHeld;

		public static Vector3 mousePosition => EngineHost.MousePosition;

		public static int touchCount => EngineHost.Touches.Count;

		public static Touch[] touches => EngineHost.Touches.ToArray();
	}

	public static class Screen
	{
		public static int width => 1080;
	}

	public struct Ray
	{
		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}

	public static class Physics
	{
		/// <summary>Hits the ground plane y = 0 (the only collider of the stand-in).</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			Vector3 o = ray.origin, d = ray.direction;
			if (d.y == 0f) return false;
			float t = -o.y / d.y;
			if (t < 0f || t > maxDistance) return false;
			hitInfo.point = new Vector3(o.x + d.x * t, 0f, o.z + d.z * t);
			return true;
		}
	}

	/// <summary>A camera looking straight down on the ground plane.</summary>
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;

		/// <summary>
		/// The enabled Camera on the first active object tagged "MainCamera" or named "Main Camera".
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.LiveObjects())
				{
					if ((go.tag != "MainCamera" && go.name != "Main Camera") || !go.activeInHierarchy) continue;
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && cam.enabled) return cam;
				}
				return null;
			}
		}

		/// <summary>Screen point (x, y) becomes a ray straight down onto ground point (x, 0, y).</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float height = transform != null ? transform.position.y : 0f;
			if (height <= 0f) height = 10f;
			return new Ray(new Vector3(pos.x, height, pos.y), Vector3.down);
		}
	}
}
