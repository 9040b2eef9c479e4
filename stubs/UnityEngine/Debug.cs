// Stand-in for Unity's UnityEngine.Debug: log lines go to the console (errors to standard error).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(Text(message));
		}

		/// <summary>
		/// This stub ignores the context, while Unity links the logged line to that object.
		/// </summary>
		public static void Log(object message, Object context)
		{
			Console.WriteLine(Text(message));
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + Text(message));
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + Text(message));
		}

		public static void LogError(object message, Object context)
		{
			Console.Error.WriteLine("Error: " + Text(message));
		}

		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}
	}
}
