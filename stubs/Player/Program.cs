// Stands in for the Unity player: it builds the one object the scene holds, "GameObject" with
// Game, runs frames, and takes typed commands, one a line, running a frame after each.
using System;
using UnityEngine;

class Program
{
	static void Main()
	{
		new GameObject("GameObject").AddComponent<Game>();
		Engine.Step(Engine.FRAME);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1] : "";
			try
			{
				switch (words[0])
				{
					case "show": Console.Write(Engine.Show()); break;
					case "click": Console.WriteLine(Engine.Click(arg)); break;
					case "swipe": Console.WriteLine(Engine.Swipe(arg == "left")); break;
					case "wait": Engine.Step(float.Parse(arg)); break;
					case "pause": Engine.Pause(true); break;
					case "resume": Engine.Pause(false); break;
					default: Console.WriteLine("commands: show, click NAME, swipe left|right, wait SECONDS, pause, resume, quit"); break;
				}
				Engine.Step(Engine.FRAME);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
		}
	}
}
