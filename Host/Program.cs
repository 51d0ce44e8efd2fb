// The host's part: a console program that plays the engine for the game's scripts. It builds the
// scene the game asks for (Scenes), runs fixed-step frames, feeds input from a script and prints
// what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = "Intro", script = null, prefs = null;
		bool controller = false;
		SystemLanguage language = SystemLanguage.English;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				// Each option that takes a value reads the next argument through args[++i]; a
				// language name that does not parse falls back to SystemLanguage.Unknown instead
				// of English.
				case "--language": language = Enum.TryParse(args[++i], true, out SystemLanguage l) ? l : SystemLanguage.Unknown; break;
				case "--controller": controller = true; break;
				case "--prefs": prefs = args[++i]; break;
				case "--scene": scene = args[++i]; break;
				case "--deeplink": Scenes.DeepLink = args[++i]; break;
				// Any argument that is not an option is taken as the script path, so the last such
				// argument wins.
				default: script = args[i]; break;
			}
		}
		TextReader input = script != null ? File.OpenText(script) : Console.In;
		Application.systemLanguage = language;
		Application.platform = RuntimePlatform.WindowsPlayer;
		// BuildScene is set before LoadScene so the first scene is built by Scenes.Build.
		PlayerPrefs.FilePath = prefs ?? Path.Combine(Path.GetTempPath(), "fish.prefs");
		Controller(controller);
		Engine.BuildScene = Scenes.Build;
		Engine.LoadScene(scene);
		Run(input);
		return 0;
	}

	static void Controller(bool on)
	{
		// An empty list of joystick names means no controller is connected.
		Input.SetJoystickNames(on ? new[] { "Controller (XBOX 360 For Windows)" } : new string[0]);
	}

	/// <summary>Reads the input script: commands up to the next wait act in the same frame.</summary>
	static void Run(TextReader input)
	{
		var pressed = new List<string>();
		bool pending = false;
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped and do not mark a frame as
			// pending.
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			pending = true;
			switch (w[0])
			{
				case "wait":
					// The wait in seconds becomes a count of frames, rounded up, with at least
					// one. The 0.001 keeps a float result just above a whole number from adding a
					// frame; with a step of 0.02, "wait 0.05" gives 2.5, so 3 frames.
					int frames = Math.Max(1, (int)Math.Ceiling(float.Parse(w[1], CultureInfo.InvariantCulture) / Engine.FrameStep - 0.001f));
					for (int f = 0; f < frames && !Engine.QuitRequested; f++)
					{
						Engine.Frame();
						// A press is released after the first frame of the wait, so it lasts one
						// frame, while hold lasts until release.
						foreach (string axis in pressed)
							Input.SetButton(axis, false);
						pressed.Clear();
					}
					pending = false;
					break;
				case "press": Input.SetButton(w[1], true); pressed.Add(w[1]); break;
				case "hold": Input.SetButton(w[1], true); break;
				case "release": Input.SetButton(w[1], false); break;
				case "axis": Input.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
				case "key": Input.PressKey(Enum.Parse<KeyCode>(w[1], true)); break;
				case "mouse": Input.SetMousePosition(new Vector3(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture), 0f)); break;
				case "controller": Controller(w[1] == "on"); break;
				// Printing clears pending, so a script that ends in screen or where does not run
				// one more frame.
				case "screen": PrintScreen(); pending = false; break;
				// Substring(5) drops the word "where" and keeps the rest of the line, spaces
				// included, as the name.
				case "where": Where(line.Trim().Substring(5).Trim()); pending = false; break;
				default: Engine.Print("unknown command " + line); break;
			}
		}
		// Commands after the last wait still take effect in one final frame.
		if (pending && !Engine.QuitRequested)
			Engine.Frame();
	}

	/// <summary>Each active, rendered object that shows a text or a material, then the screen stack.</summary>
	static void PrintScreen()
	{
		foreach (GameObject go in Engine.SceneObjects.Where(g => g.activeInHierarchy))
		{
			Renderer r = go.renderer;
			if (r == null || !r.enabled)
				continue;
			SpriteText text = go.GetComponent<SpriteText>();
			if (text != null)
			{
				// A text is shown unless its material is fully transparent; newlines are escaped
				// so each object prints on one line.
				if (!string.IsNullOrEmpty(text.Text) && (r.sharedMaterial == null || r.sharedMaterial.color.a > 0f))
					Engine.Print("  " + PathOf(go) + " \"" + text.Text.Replace("\n", "\\n") + "\"");
			}
			else if (r.sharedMaterial != null && r.sharedMaterial.color.a > 0f)
				Engine.Print("  " + PathOf(go) + " [" + r.sharedMaterial.name + "]");
		}
		foreach (FTScreenManager manager in UnityEngine.Object.FindObjectsOfType(typeof(FTScreenManager)))
			Engine.Print("  stack: " + string.Join(" > ", manager.GetStack().Select(s => s.name + (s.InFocus ? "*" : ""))));
	}

	/// <summary>Where each active object of that name (or path end) is, and what it shows there.</summary>
	static void Where(string name)
	{
		// The leading "/" makes the name match whole path parts: "Bar" matches "HUD/Bar" but not
		// "HUD/ProgressBar".
		foreach (GameObject go in Engine.SceneObjects.Where(g => g.activeInHierarchy && ("/" + PathOf(g)).EndsWith("/" + name)))
		{
			Material m = go.renderer != null ? go.renderer.sharedMaterial : null;
			Engine.Print("  " + PathOf(go) + " at " + go.transform.position + (m != null ? " [" + m.name + "] offset " + m.mainTextureOffset : ""));
		}
	}

	static string PathOf(GameObject go)
	{
		// The path is built from the root down, e.g. "HUD/Stars/StarsCount".
		return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
	}
}
