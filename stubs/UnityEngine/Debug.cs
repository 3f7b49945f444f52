// Unity engine stand-in: Debug writes to standard output (plain replacement; the engine is not rebuilt here).
using System;

namespace UnityEngine
{
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public interface ILogger
	{
		bool logEnabled { get; set; }
		void Log(LogType logType, object message);
		void Log(string tag, object message);
	}

	public static class Debug
	{
		class Logger : ILogger
		{
			public bool logEnabled { get; set; } = true;
			public void Log(LogType logType, object message) { if (logEnabled) Write(logType, message?.ToString(), null); }
			public void Log(string tag, object message) { if (logEnabled) Write(LogType.Log, tag + ": " + message, null); }
		}

		public static ILogger unityLogger { get; } = new Logger();
		/// <summary>
		/// Fixed at true here; Unity reports true only in the editor or a development build.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		internal static void Write(LogType type, string message, string stack)
		{
			string prefix = type == LogType.Log ? "" : "[" + type + "] ";
			Console.WriteLine(prefix + message);
			Application.RaiseLog(message, stack ?? "", type);
		}

		public static void Log(object message) { Write(LogType.Log, message?.ToString(), null); }
		/// <summary>
		/// The context is ignored here; in Unity it picks out that object when the message is
		/// clicked in the editor console.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Write(LogType.Warning, message?.ToString(), null); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogError(object message) { Write(LogType.Error, message?.ToString(), null); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); Console.WriteLine(exception.StackTrace); }
		/// <summary>
		/// Does nothing here, while Unity pauses the editor.
		/// </summary>
		public static void Break() { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) { }
	}
}
