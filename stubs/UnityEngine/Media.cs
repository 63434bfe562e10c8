// Stand-in for Unity (not served by any registry): screen, sound, input and saved settings. What
// GUI, Gizmos and Debug.DrawRay would draw is recorded as lines of text in Screen.shown.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static readonly List<string> shown = new List<string>();
	}

	public static class GUI
	{
		public static Color backgroundColor = Color.white;

		public static void Label(Rect position, string text) { Screen.shown.Add("Label " + position + " " + text); }

		public static bool Button(Rect position, string text)
		{
			Screen.shown.Add("Button " + position + " " + backgroundColor + " " + text);
			return false;
		}

		public static void DrawTexture(Rect position, Texture2D image) { Screen.shown.Add("Texture " + position + " " + backgroundColor + " " + image.name); }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to) { Screen.shown.Add("Line " + from + " " + to + " " + color); }
		public static void DrawWireSphere(Vector3 center, float radius) { Screen.shown.Add("WireSphere " + center + " " + radius + " " + color); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Screen.shown.Add("Ray " + start + " " + dir + " " + color); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject found = PlayerLoop.scene.Find(g => g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() != null && g.GetComponent<Camera>().enabled);
				return found == null ? null : found.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * Vector3.forward); }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	// Blank placeholder art, made by the host.
	public class Texture2D : Object
	{
		public readonly int width, height;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	// A blank placeholder sound, made by the host: a name and a length in seconds.
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip, lastOneShot;
		public float volume = 1, pitch = 1, minDistance = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static float GetFloat(string key, float defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public enum KeyCode { None, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}
