// Stand-in for Unity's static services: Time, Input, Debug, Application, PlayerPrefs (kept in a
// file in the working folder), Physics.Raycast and RectTransformUtility (screen = world = canvas).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static bool held, down;
		internal static KeyCode? key;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only the left button (0) can ever read as held here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetKeyDown(KeyCode key) => Input.key == key;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message?.ToString());
	}

	public static class Application
	{
		public static int loadedLevel => SceneManager.loaded;
		public static void LoadLevel(string name) => SceneManager.LoadScene(name);
		public static void LoadLevel(int index) => SceneManager.LoadScene(index);
		/// <summary>
		/// Only prints the address here; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) => Engine.Print("OpenURL " + url);
		public static void Quit()
		{
			Engine.Print("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values => values ??= System.IO.File.Exists(File)
			? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
			System.IO.File.Delete(File);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Ray(Vector3 origin) { this.origin = origin; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>Straight into the screen: the nearest enabled BoxCollider under the ray's point.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			var hit = Engine.Active<BoxCollider>(c => c.enabled)
				.Where(c => c.bounds.min.x <= ray.origin.x && ray.origin.x <= c.bounds.max.x && c.bounds.min.y <= ray.origin.y && ray.origin.y <= c.bounds.max.y)
				.OrderBy(c => c.bounds.min.z).FirstOrDefault();
			hitInfo = new RaycastHit { transform = hit?.transform };
			return hit is not null;
		}
	}

	public static class RectTransformUtility
	{
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			// cam is ignored and the result is always true here; Unity maps the point through the
			// camera and returns false when it misses the rectangle's plane.
			localPoint = rect.InverseTransformPoint(screenPoint);
			return true;
		}
	}
}
