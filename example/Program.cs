// The Unity player's part, on the stand-in: it builds the two levels in code, runs the frames and passes typed taps on.
using System;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// The parent is set before localPosition, so x and y are taken relative to the parent, and z
	/// is always 0. The return value is the added component, whose gameObject is the new object.
	/// </summary>
	static T Bare<T>(string name, float x = 0, float y = 0, Transform parent = null) where T : Component, new()
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go.AddComponent<T>();
	}

	static GameObject Box(string name, float x, float y, float width, float height, Transform parent = null)
	{
		var box = Bare<BoxCollider>(name, x, y, parent);
		// A depth of 1 about z 0 means the camera's rays, which run along +z from z -10, pass
		// through every box.
		box.size = new Vector3(width, height, 1);
		return box.gameObject;
	}

	// The screen is 600 x 600 points: x from -2.5 to 3.5, y from -3 to 3.
	static GameObject MainCamera()
	{
		var camera = Bare<Camera>("Main Camera").gameObject;
		// Screen point (0, 0) maps to this x and y, so a tap at (300, 300) lands at world (0.5,
		// 0).
		camera.transform.position = new Vector3(-2.5f, -3, -10);
		return camera;
	}

	public static void Register()
	{
		// Engine.Load looks the level name up in this dictionary, so this must run before any
		// load.
		Application.levels["menu"] = Menu;
		Application.levels["scent1"] = Scent1;
	}

	public static void Menu()
	{
		var camera = MainCamera();
		camera.AddComponent<PlayButton>();
		camera.AddComponent<MobileCore>();
		// These centres are at screen (300, 300) and (300, 150), the points that the menu test
		// taps.
		Box("PlanPlay", 0.5f, 0, 2, 0.8f);
		Box("Plane", 0.5f, -1.5f, 2, 0.8f);
		var title = Bare<MikuMove>("Miku", 0.5f, 1.9f);
		title.transform.rotation = Quaternion.Euler(90, 0, 0);
		Bare<TestTransformSpeed>("Speed");
	}

	public static void Scent1()
	{
		MainCamera().AddComponent<RePlay>();
		var miku = Box("Miku", -1, 0, 0.3f, 0.3f);
		var control = miku.AddComponent<MikuControl>();
		// Engine.Frame sends OnCollisionStay only to an object that has both a Rigidbody and a
		// BoxCollider, and this object has both.
		miku.AddComponent<Rigidbody>().useGravity = false;
		var mm = Bare<MM>("miku", 0, 0, miku.transform);
		var pipe = Bare<PipeControl>("Pipe", 4).gameObject;
		pipe.tag = "Pipe";
		// Offsets are from the pipe at x 4: Upper spans y 0 to 4 and Lower spans -7.6 to -3.6. As
		// children, both are copied along with the pipe by Instantiate.
		Box("Upper", 0, 2, 0.6f, 4, pipe.transform);
		Box("Lower", 0, -5.6f, 0.6f, 4, pipe.transform);
		foreach (var x in new[] { 4, 10.45f })
		{
			var floor = Box("Floor", x, -3, 24, 1);
			floor.tag = "Floor";
			floor.AddComponent<FloorControl>();
		}
		// Screen (400, 400) maps to world (1.5, 1), this box's centre.
		Box("Play", 1.5f, 1, 1.6f, 0.8f).AddComponent<Play>();
		// Both panels start at y -7, below the screen's bottom edge at y -3. RePlay and ExitB sit
		// 1.5 below the panel's origin.
		var panel = Bare<GameOverPanel>("GameOver", 0.5f, -7);
		var panel2 = Bare<GameOver2>("GameOver2", 0.5f, -7);
		Box("RePlay", -1, -1.5f, 1.6f, 0.8f, panel2.transform);
		Box("ExitB", 1, -1.5f, 1.6f, 0.8f, panel2.transform);
		control.Explode = new GameObject("Explode").transform;
		// Both scripts share one GUIText.
		control.Txt1 = mm.Txt1 = Bare<GUIText>("Score");
		panel.Txt1 = Bare<GUIText>("Panel score");
		panel.Txt2 = Bare<GUIText>("Panel hi score");
		// AudioSource.Play prints the object's name, so these names are what the output shows.
		control.myClip = Bare<AudioSource>("flap");
		mm.myClip2 = Bare<AudioSource>("score");
		control.myClip3 = Bare<AudioSource>("crash");
	}
}

public static class Program
{
	// One frame with a touch at that screen point, which is also a button-0 press.
	public static void Tap(float x, float y)
	{
		// Engine.Frame clears the touch and the button press as it ends, so a tap lasts one frame.
		Input.Tap(x, y);
		Engine.Frame(0.02f);
	}

	// Frames of 0.02 s for that many seconds.
	public static void Wait(float seconds)
	{
		// The time is rounded to whole frames, so 0.2 s gives 10.
		for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
			Engine.Frame(0.02f);
	}

	public static void Main()
	{
		Levels.Register();
		Engine.Load("menu");
		string line;
		// The loop stops at the end of input or once a frame has set quitting.
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			// Empty entries are dropped, so repeated spaces are allowed.
			var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float a = 0, b = 0;
			if (word.Length == 3 && word[0] == "tap" && float.TryParse(word[1], out a) && float.TryParse(word[2], out b))
				Tap(a, b);
			else if (word.Length == 2 && word[0] == "wait" && float.TryParse(word[1], out a))
				Wait(a);
			else if (word.Length == 1 && word[0] == "look")
				foreach (var o in Engine.objects)
					Console.WriteLine(o.name + " " + o.transform.position);
			else
				Console.WriteLine("usage: tap X Y | wait S | look");
			// This prints after every command, even after a usage line: the level name, then each
			// GUIText's name and text.
			Console.Write(Application.loadedLevelName);
			foreach (var text in Engine.All<GUIText>())
				Console.Write(" | " + text.name + ": " + text.text);
			Console.WriteLine();
		}
		if (Application.quitting)
			Console.WriteLine("quit");
	}
}
