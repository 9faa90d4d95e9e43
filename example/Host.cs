// The start: it plays the engine's part. It holds the build order and what each scene holds of the
// scripts, loads MainMenu, and reads the player's touches and keys from standard input, one command
// a line (see README.md). Each command runs at least one frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Host
{
	/// <summary>The build order, and the script that the object named after each scene carries.</summary>
	static readonly (string scene, Type script)[] Build = {
		("MainMenu", typeof(MainMenuScript)),
		("Selection", typeof(SelectionScene)),
		("SceneOne", typeof(SceneOne)),
		("SceneTwo", typeof(SceneTow)),
		("SceneThree", typeof(SceneThree)),
		("SceneFor", typeof(SceneFor)),
		("SceneFive", typeof(SceneFive)),
	};

	public static void Boot ()
	{
		Engine.BuildOrder = Array.ConvertAll (Build, b => b.scene);
		Engine.SceneLoading = Fill;
		Application.LoadLevel ("MainMenu");
		Engine.Frame ();
	}

	static void Fill (string scene)
	{
		GameObject.Find (scene).AddComponent (Array.Find (Build, b => b.scene == scene).script);
		if (scene == "MainMenu")
			GameObject.Find ("Policy").AddComponent<Policy> ();
		if (scene == "SceneOne")
			GameObject.Find ("Spoon").AddComponent<Drag> ();
		if (scene == "SceneTwo") {
			var path = GameObject.Find ("BowlPath").AddComponent<iTweenPath> ();
			path.pathName = "BowlPath";
			path.nodes = new List<Vector3> { new Vector3 (-0.5f, 2f, 0), new Vector3 (-1.5f, 1.5f, 0), new Vector3 (-2f, 0.5f, 0) };
		}
	}

	public static void Run (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		GameObject target = null;
		string name = words.Length > 1 ? words [1] : "";
		if (Array.IndexOf (new[] { "send", "tap", "drag", "show" }, words [0]) >= 0 && !Engine.Objects.TryGetValue (name, out target)) {
			Console.WriteLine ("No object " + name + " in this scene: skipped");
			return;
		}
		Action input = null;
		switch (words [0]) {
		case "send":
			input = () => target.SendMessage (words [2], words.Length > 3 ? int.Parse (words [3]) : null);
			break;
		case "tap":
			input = () => {
				Engine.Press (target, target.transform.position);
				Engine.Release ();
			};
			break;
		case "drag":
			input = () => Engine.Press (target, new Vector3 (float.Parse (words [2]), float.Parse (words [3]), 0));
			break;
		case "up":
			input = Engine.Release;
			break;
		case "key":
			input = () => Engine.Keys.Add (Enum.Parse<KeyCode> (name));
			break;
		case "show":
			input = () => Console.WriteLine (target);
			break;
		case "wait":
			break;
		default:
			Console.WriteLine ("Unknown command " + words [0] + ": skipped");
			return;
		}
		try {
			if (input == null)
				Engine.Run (float.Parse (name));
			else
				Engine.Frame (input);
			if (words [0] == "key" && words.Length > 2)
				Engine.Run (float.Parse (words [2]));
		} catch (Exception e) {
			Console.WriteLine ("Could not do " + line + ": " + (e.InnerException ?? e).Message);
		}
		Engine.Keys.Clear ();
	}

	static void Main ()
	{
		Boot ();
		for (string line; (line = Console.ReadLine ()) != null; )
			Run (line);
	}
}
