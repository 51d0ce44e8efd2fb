// Stand-in for UnityEngine's Application, Time, Screen, Debug, PlayerPrefs and Resources (engine not available here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor,
		IPhonePlayer, XBOX360, PS3, Android, LinuxPlayer, LinuxEditor, PS4, XboxOne
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
		Ukrainian, Vietnamese, Unknown
	}

	public static partial class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
		/// <summary>
		/// Always false here, where Unity gives true when running inside the editor; isDebugBuild
		/// below is likewise fixed to false.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static string unityVersion { get { return "3.5.7f6"; } }
		public static bool isLoadingLevel { get { return Engine.Loading; } }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.QueueLoad(name); }
		public static void LoadLevel(string name) { Engine.QueueLoad(name); }
		/// <summary>
		/// Only prints and raises QuitRequested for the host to act on, where Unity's player shuts
		/// down.
		/// </summary>
		public static void Quit()
		{
			Engine.Print("quit");
			Engine.QuitRequested = true;
		}
	}

	public static partial class Time
	{
		internal static double _time, _realTime;
		public static float time { get { return (float)_time; } }
		public static float deltaTime { get; private set; }
		/// <summary>
		/// Tied to the frame step and not settable, unlike Unity's own fixed timestep setting.
		/// </summary>
		public static float fixedDeltaTime { get { return Engine.FrameStep; } }
		public static float realtimeSinceStartup { get { return (float)_realTime; } }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;
		internal static void Advance(float step)
		{
			frameCount++;
			deltaTime = step * timeScale;
			_time += deltaTime;
			_realTime += step;
		}
	}

	public static partial class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 here, not the real window size Unity reports.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static bool showCursor { get; set; } = true;
	}

	public static partial class Debug
	{
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Out(message); }
		public static void LogWarning(object message) { Out(message); }
		public static void LogError(object message) { Out(message); }
		// a log the same as the line printed just before is not printed again (a log made every frame)
		static void Out(object message) { if ("log " + message != Engine.LastPrinted) Engine.Print("log " + message); }
		public static void DrawLine(Vector3 start, Vector3 end) {}
		public static void DrawLine(Vector3 start, Vector3 end, Color color) {}
	}

	public static partial class PlayerPrefs
	{
		public static string FilePath;
		static Dictionary<string, string> _values;
		static string _readFrom;

		// read at first use (and again if the host points FilePath elsewhere)
		static Dictionary<string, string> Values
		{
			get
			{
				if (_values == null || _readFrom != FilePath)
				{
					_readFrom = FilePath;
					// a missing or empty file is an empty store
					string text = FilePath != null && File.Exists(FilePath) ? File.ReadAllText(FilePath) : "";
					_values = text.Trim() != "" ? JsonSerializer.Deserialize<Dictionary<string, string>>(text) : new Dictionary<string, string>();
				}
				return _values;
			}
		}
		static void Write() { if (FilePath != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping })); }
		/// <summary>
		/// Each change is written to the file at once, while Unity holds changes in memory until
		/// Save or quit.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Write(); }

		public static string GetString(string key, string defaultValue = "") { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { int v; return int.TryParse(GetString(key, null), out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			float v;
			return float.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Write(); }
		public static void DeleteAll() { Values.Clear(); Write(); }
		public static void Save() { Write(); }
	}

	public static partial class Resources
	{
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}
}
