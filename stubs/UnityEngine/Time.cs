// Stand-in for UnityEngine.Time, Debug, Application, Screen and Random: a virtual clock advanced by
// EngineLoop, the log on standard output, LoadLevel handed to the loop.
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }

		internal static void Advance(float frame)
		{
			frameCount++;
			deltaTime = frame * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = 0f; timeScale = 1f; frameCount = 0; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android, IPhonePlayer, LinuxPlayer }
	public enum SystemLanguage { Korean, English, Unknown }

	public static class Application
	{
		/// <summary>Called by Quit; the host ends itself there.</summary>
		public static Action QuitHandler;
		public static string loadedLevelName { get; internal set; } = "";
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.Korean; } }
		public static void LoadLevel(string name) { EngineLoop.pendingLevel = name; }
		public static void OpenURL(string url) { Debug.Log("[open url] " + url); }
		public static void Quit() { Debug.Log("[quit]"); QuitHandler?.Invoke(); }
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static int sleepTimeout { get; set; }
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Random
	{
		static System.Random rng = new System.Random(1);
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		public static float value { get { return (float)rng.NextDouble(); } }
	}

	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("[vibrate]"); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string m) { } }
}

namespace UnityEngine
{
	public static class SystemInfo
	{
		/// <summary>This machine's id (DEVICE_ID overrides it, so one machine can play several devices).</summary>
		public static string deviceUniqueIdentifier
		{
			get { return System.Environment.GetEnvironmentVariable("DEVICE_ID") ?? System.Environment.MachineName; }
		}
	}
}
