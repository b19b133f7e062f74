// Stand-in for the Unity engine, not the engine: only the members that the scripts and the example
// host call, doing just enough for the scripts' jobs to run. Every GUI control is drawn as a line
// of text on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUITexture { }

	public class GUIText
	{
		public string text;
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState();
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
		public override string ToString() { return "(" + x.ToString("F0") + ", " + y.ToString("F0") + ", " + width.ToString("F0") + ", " + height.ToString("F0") + ")"; }
	}

	public class Rigidbody
	{
		public Vector3 centerOfMass;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class GameObject : Object
	{
		// The objects of the loaded scene, kept by the host
		public static List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public Rigidbody rigidbody;
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();

		public GameObject(string name) { this.name = name; scene.Add(this); }

		public T AddComponent<T>() where T : MonoBehaviour, new()
		{
			T script = new T();
			script.gameObject = this;
			scripts.Add(script);
			return script;
		}

		public static GameObject Find(string name) { return scene.Find(o => o.name == name); }

		// Calls the method on every script of this object, non-public ones too
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in scripts)
			{
				MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class MonoBehaviour
	{
		public GameObject gameObject;
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public static void print(object message) { Debug.Log(message); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Time
	{
		public static float time, timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// What the host delivers for one frame: a click in pixels from the top left, used up by the
		// first button it lands on, and a key pressed
		public static Vector3? click;
		public static KeyCode? keyDown;
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
	}

	public static class GUI
	{
		public static int depth;

		static void Draw(string kind, Rect position, string text, Texture image)
		{
			Console.WriteLine((kind + " " + position + " \"" + text + "\" " + image?.name).TrimEnd());
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("Button", position, text, style.normal.background);
			if (Input.click == null || !position.Contains(Input.click.Value))
				return false;
			Input.click = null;
			return true;
		}

		public static void Box(Rect position, string text) { Draw("Box", position, text, null); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, text); }
		public static void Label(Rect position, Texture image) { Draw("Label", position, string.Empty, image); }
	}

	public static class Resources
	{
		// Textures are the PNG files of the Resources folder beside the program
		public static Object Load(string path)
		{
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		// Set by the host: the build's scene list, the scene loaded, the one to load after this
		// frame and whether the game quits
		public static string[] levels;
		public static string loadedLevelName, levelToLoad;
		public static bool quit;
		public static void LoadLevel(int index) { levelToLoad = levels[index]; }
		public static void LoadLevel(string name) { levelToLoad = name; }
		public static void Quit() { quit = true; }
	}
}
