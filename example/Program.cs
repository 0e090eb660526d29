// The start: loads the menu, then reads commands from standard input, one a line, and does the engine's part
// for each (see README.md), running frames of 0.02 s between them.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Levels.Register();
		Application.LoadLevel(0);
		Frames(2);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1] : string.Empty;
			switch (words[0])
			{
				case "wait":
					Frames((int) (float.Parse(argument, CultureInfo.InvariantCulture) / 0.02f));
					break;
				case "key":
					Engine.Press(Enum.Parse<KeyCode>(argument));
					break;
				case "click":
					Click(argument);
					break;
				case "press":
					Engine.Tap(argument);
					break;
				case "meet":
					Meet(argument);
					break;
				case "background":
					Engine.Broadcast("OnApplicationPause", true);
					Engine.Broadcast("OnApplicationPause", false);
					break;
				case "show":
					Show();
					break;
				case "":
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
			Frames(2);
		}
		Engine.Broadcast("OnApplicationQuit");
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Frame();
	}

	// A UI button: calls the public method on the level's component of that type.
	static void Click(string target)
	{
		string[] parts = target.Split('.');
		foreach (GameObject gameObject in Engine.All())
		{
			Component component = gameObject.GetComponent(parts[0]);
			if (component != null && parts.Length == 2)
			{
				component.GetType().GetMethod(parts[1]).Invoke(component, null);
				return;
			}
		}
		Console.WriteLine("no button " + target);
	}

	// The player's car enters the next object in the level named or tagged so.
	public static void Meet(string name)
	{
		GameObject car = GameObject.Find("Car");
		foreach (GameObject gameObject in Engine.All())
		{
			if ((gameObject.name == name || gameObject.tag == name) && gameObject.activeInHierarchy && car != null)
			{
				Engine.Meet(car, gameObject);
				return;
			}
		}
		Console.WriteLine("nothing named " + name);
	}

	static void Show()
	{
		foreach (string drawn in GUI.drawn)
			Console.WriteLine("gui: " + drawn);
		foreach (GameObject gameObject in Engine.All())
		{
			if (gameObject.activeInHierarchy)
				Console.WriteLine("object: " + gameObject.name + " " + gameObject.transform.position);
		}
	}
}
