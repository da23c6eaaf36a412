// The console host: registers the levels, loads the one named on the command line (Menu by
// default) and runs one frame per line of standard input; the line's words are that frame's input.
using System;
using System.Globalization;
using UnityEngine;

Levels.Register();
Engine.Start(args.Length > 0 ? args[0] : "Menu");
for (string line; (line = Console.ReadLine()) != null;)
{
	if (!int.TryParse(line, out int frames))
	{
		frames = 1;
		foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] pair = word.Split('=');
			if (pair.Length == 1) Input.pressed.Add(word);
			else if (pair[0] == "click") GameObject.Find(pair[1])?.SendMessage("OnClick");
			else if (pair[0] == "mouse")
			{
				string[] xy = pair[1].Split(',');
				Input.mouseHeld = true;
				Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
			}
			else Input.axes[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
		}
	}
	for (int i = 0; i < frames; i++) Engine.Frame();
}
