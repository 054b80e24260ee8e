using System;
using System.Globalization;
using UnityEngine;

// The host's part: loads level 0, then reads one command a line until its input ends. A frame runs after
// the load and after each click, as a player sees the level and clicks within a frame.
Application.levelBuilder = Level.Build;
Application.LoadLevel(0);
Step(1);

string line;
while ((line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
	{
		continue;
	}
	Console.WriteLine("> " + line);
	GameUIController ui = Level.s_objects["Canvas"].GetComponent<GameUIController>();
	string command = words.Length == 2 && words[0] == "click" ? words[0] + " " + words[1] : words[0];
	switch (command)
	{
		case "click start":
			ui.OnStartButtonClicked();
			Step(1);
			break;
		case "click restart":
			ui.OnRestartButtonClicked();
			Step(1);
			break;
		case "click next":
			ui.OnNextLevelButtonClicked();
			Step(1);
			break;
		case "swap":
			GameController.GetInstance().SwapActiveCharacter();
			break;
		case "axis" when words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float value):
			Input.SetAxis(words[1], value);
			break;
		case "step" when words.Length == 2 && int.TryParse(words[1], out int frames):
			Step(frames);
			break;
		case "show" when words.Length == 2:
			GameObject shown;
			Level.s_objects.TryGetValue(words[1], out shown);
			Console.WriteLine(shown == null ? words[1] + " missing" : string.Format("{0} active={1} position={2}", words[1], shown.activeInHierarchy, shown.transform.position));
			break;
		default:
			Console.WriteLine("Unknown command: " + line);
			break;
	}
}

static void Step(int in_frames)
{
	for (int i = 0; i < in_frames; i++)
	{
		Engine.Step(1.0f / 60.0f);
	}
}
