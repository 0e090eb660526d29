// Stand-in for the Unity engine's static services: time, input, screen, levels, resources, player
// preferences and the immediate-mode GUI, which records what each pass draws instead of drawing it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;

		public static float timeSinceLevelLoad
		{
			get { return (float) Engine.time; }
		}
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		// The level is loaded at the start of the next frame.
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	// Finds the placeholder PNGs in Resources/ beside the program.
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load<Texture2D>(path);
		}

		public static T Load<T>(string path) where T : Object
		{
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			Texture2D texture = new Texture2D { name = path };
			if (typeof(T) == typeof(Sprite))
				return new Sprite { name = path, texture = texture } as T;
			return texture as T;
		}
	}

	// Kept as key=value lines in a text file, read at first use and written on each set.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values = null;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
						{
							int split = line.LastIndexOf('=');
							if (split > 0)
								values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
						}
					}
				}
				return values;
			}
		}
	}

	// Each pass records a line a call: "label TEXT", "texture NAME WIDTH" or "button STYLE". A button is
	// true in the pass after the host taps its style.
	public static class GUI
	{
		public static List<string> drawn = new List<string>();
		internal static List<string> pass = new List<string>();
		internal static string tap;

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			pass.Add("button " + style.name);
			return style.name == tap;
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			pass.Add("label " + text);
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			pass.Add("label " + text);
			return text;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			pass.Add("texture " + (image == null ? "none" : image.name) + " " + (int) position.width);
		}

		public static void BeginGroup(Rect position) { }

		public static void EndGroup() { }
	}
}
