// Example host: plays the engine's part for the scripts. It builds each scene's objects, then runs
// one frame after every command read from standard input and prints what that frame drew and
// logged. Commands: click X Y, escape, hit NAME, wait S.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	static GameObject ads;
	static GUISkin menuSkin;
	static GUIText chances;

	public static void Main()
	{
		Screen.width = 1280;
		Screen.height = 720;
		Application.levels = new[] { "main" }.Concat(Enumerable.Range(1, 11).Select(n => "level_" + n)).ToArray();
		// A new run: nothing saved, time running, no scene yet
		PlayerPrefs.DeleteAll();
		Time.time = 0;
		Time.timeScale = 1;
		Application.quit = false;
		GameObject.scene.Clear();
		ads = new GameObject("Ads");
		ads.AddComponent<Ads>();
		// The skin asset is shared by every load of the menu
		menuSkin = new GUISkin { customStyles = new[] { new GUIStyle { normal = { background = new Texture2D { name = "play" } } }, new GUIStyle(), new GUIStyle(), new GUIStyle() } };
		Load("main");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine("> " + line);
			switch (words[0])
			{
				case "click": Input.click = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
				case "escape": Input.keyDown = KeyCode.Escape; break;
				case "hit": Hit(words[1]); break;
				case "wait": Time.time += float.Parse(words[1]) * Time.timeScale; break;
				default: Console.WriteLine("commands: click X Y, escape, hit NAME, wait S"); continue;
			}
			foreach (GameObject o in GameObject.scene.ToArray())
				o.SendMessage("OnGUI");
			if (chances != null)
				Console.WriteLine("GUIText \"" + chances.text + "\"");
			Input.click = null;
			Input.keyDown = null;
			if (Application.quit)
			{
				Console.WriteLine("quit");
				return;
			}
			if (Application.levelToLoad != null)
				Load(Application.levelToLoad);
		}
	}

	static void Load(string level)
	{
		Console.WriteLine("load " + level);
		Application.loadedLevelName = level;
		Application.levelToLoad = null;
		GameObject.scene.RemoveAll(o => o != ads);
		chances = null;
		if (level == "main")
		{
			StartGUI menu = new GameObject("menu").AddComponent<StartGUI>();
			menu.menuSkin = menuSkin;
			menu.OK = new GUIStyle();
			menu.Cancel = new GUIStyle();
			menu.ExitDialog = new GUIStyle();
		}
		else
		{
			GameObject car = new GameObject("car") { rigidbody = new Rigidbody { centerOfMass = new Vector3(0.3f, 0.5f, -0.2f) } };
			collider1 player = car.AddComponent<collider1>();
			player.Menu = new GUIStyle();
			player.Retry = new GUIStyle();
			player.Restart = new GUIStyle();
			player.next = new GUIStyle();
			player.chancetext = chances = new GUIText { text = "Chances: 3" };
			new GameObject("otherCar") { tag = "otherCars" };
			new GameObject("obstacle") { tag = "colliders" };
			new GameObject("win1");
			new GameObject("hazard").AddComponent<collisionDtection>();
		}
		foreach (GameObject o in GameObject.scene.ToArray())
			o.SendMessage("Start");
	}

	// The car collides with the named object; physics is frozen at timeScale 0
	static void Hit(string name)
	{
		GameObject car = GameObject.Find("car"), other = GameObject.Find(name);
		if (car == null || other == null)
			Console.WriteLine("no " + name + " here");
		else if (Time.timeScale > 0)
		{
			car.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
			other.SendMessage("OnCollisionEnter", new Collision { gameObject = car });
		}
	}
}
