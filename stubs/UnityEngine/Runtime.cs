// Stand-in for the Unity engine: Application, Input, Time, Debug, PlayerPrefs and the yield
// instructions, with only the members that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Scene loads take effect at the end of the frame; see Engine.
	/// </summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static int loadedLevel { get; internal set; }

		public static int levelCount
		{
			get { return Engine.scenes.Count; }
		}

		public static void LoadLevel(string name)
		{
			Engine.Load(name, false);
		}

		public static void LoadLevel(int index)
		{
			Engine.Load(Engine.SceneName(index), false);
		}

		public static void LoadLevelAdditive(string name)
		{
			Engine.Load(name, true);
		}

		public static void LoadLevelAdditive(int index)
		{
			Engine.Load(Engine.SceneName(index), true);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.Load(name, false);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			return Engine.Load(Engine.SceneName(index), false);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			return Engine.Load(name, true);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(int index)
		{
			return Engine.Load(Engine.SceneName(index), true);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		/// <summary>
		/// Where the pointer is; the player sets it.
		/// </summary>
		public static Vector3 mousePosition;

		/// <summary>
		/// The player presses a key: GetKeyDown answers true for it in the next frame.
		/// </summary>
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}
	}

	/// <summary>
	/// The frame clock, in seconds.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static int frameCount { get; internal set; }
	}

	/// <summary>
	/// Distinct bits, since a log handler combines them as a mask.
	/// </summary>
	[Flags]
	public enum LogType
	{
		Error = 1,
		Assert = 2,
		Warning = 4,
		Log = 8,
		Exception = 16
	}

	/// <summary>
	/// Writes to the console.
	/// </summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			Console.WriteLine("Exception: " + exception.Message);
		}

		public static void LogFormat(string format, params object[] args)
		{
			Console.WriteLine(format, args);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	/// <summary>
	/// Kept as "key=value" lines in a small file, so that a choice survives a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			return Read().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pref in prefs)
			{
				lines.Add(pref.Key + "=" + pref.Value);
			}
			File.WriteAllLines(path, lines);
		}

		private static Dictionary<string, string> Read()
		{
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int split = line.LastIndexOf('=');
					prefs[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
			return prefs;
		}
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// A scene load, done at the end of the frame that asked for it.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
