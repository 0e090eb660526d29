using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new run of the example: its own PlayerPrefs file, the levels registered.
public abstract class Game : IDisposable
{
	protected Game()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
		Time.timeScale = 1f;
		AudioListener.pause = false;
		CanvasButtons.ismute = false;
		CarSelectionscript.x = 0;
		Engine.quit = false;
		Levels.Register();
	}

	public void Dispose()
	{
		File.Delete(PlayerPrefs.path);
	}

	protected static void Wait(float seconds)
	{
		Program.Frames((int) Math.Round(seconds / 0.02f));
	}

	protected static void Load(int level)
	{
		Application.LoadLevel(level);
		Wait(0.04f);
	}

	protected static void Race(int stage)
	{
		PlayerPrefs.SetInt("stage", stage);
		Load(1);
	}

	protected static void Tap(string style)
	{
		Engine.Tap(style);
		Wait(0.04f);
	}

	protected static void Escape()
	{
		Engine.Press(KeyCode.Escape);
		Wait(0.04f);
	}

	protected static void Meet(string name)
	{
		Program.Meet(name);
		Wait(0.04f);
	}

	protected static T Find<T>() where T : Component
	{
		return Engine.All().Find(gameObject => gameObject.GetComponent<T>() != null).GetComponent<T>();
	}

	protected static GameObject Named(string name)
	{
		return Engine.All().Find(gameObject => gameObject.name == name);
	}

	protected static bool Drew(string entry)
	{
		return GUI.drawn.Contains(entry);
	}
}
