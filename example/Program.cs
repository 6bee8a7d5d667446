// The start: plays the host's part. Builds the scenes, loads scene 0 and runs frames on the commands
// typed on standard input, one a line; `dotnet run --project example -- mobile` steers with ControlsMobile.
using System;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: frames N | mouse X Y | click X Y | key NAME | type TEXT | show";

	public static void Main(string[] args)
	{
		Scenes.mobile = args.Length > 0 && args[0] == "mobile";
		Scenes.Register();
		Engine.Load(0);
		Console.WriteLine(Usage);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try { Run(line.Trim()); }
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { Console.WriteLine(Usage); }
		}
	}

	static void Run(string line)
	{
		string[] words = line.Split(' ');
		switch (words[0])
		{
			case "": break;
			case "frames": for (int n = int.Parse(words[1]); n > 0; n--) Engine.Frame(); break;
			case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
			case "click": Engine.Click(float.Parse(words[1]), float.Parse(words[2])); break;
			case "key": Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); break;
			case "type": Engine.Type(line.Substring(5)); break;
			case "show": Show(); break;
			default: Console.WriteLine(Usage); break;
		}
	}

	/// <summary>The last frame's GUI, then each active object with its TextMesh text and playing animation.</summary>
	static void Show()
	{
		foreach ((string kind, Rect rect, string text) in Engine.gui) Console.WriteLine(kind + " \"" + text + "\" " + rect);
		foreach (GameObject g in Engine.objects)
		{
			if (!g.activeInHierarchy) continue;
			string line = g.name + " at " + g.transform.position + " scale " + g.transform.localScale;
			TextMesh text = (TextMesh)g.GetComponent(typeof(TextMesh));
			if (text) line += " text \"" + text.text + "\"";
			Animation animation = (Animation)g.GetComponent(typeof(Animation));
			if (animation && animation.playing != null) line += " playing " + animation.playing;
			Console.WriteLine(line);
		}
	}
}
