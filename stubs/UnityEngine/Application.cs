// Stand-in for Unity's UnityEngine.Application: the run folder's paths, the platform, and Quit,
// which ends the frame loop of the player (examples/Player).
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		LinuxPlayer = 13,
	}

	public static class Application
	{
		static bool s_Quit;

		static string RunFolder
		{
			get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'); }
		}

		public static string dataPath
		{
			get { return Path.Combine(RunFolder, "Assets"); }
		}

		public static string streamingAssetsPath
		{
			get { return Path.Combine(dataPath, "StreamingAssets"); }
		}

		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(RunFolder, "Persistent");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>True once the game asked to quit; the player then stops running frames.</summary>
		public static bool isQuitting
		{
			get { return s_Quit; }
		}

		public static void Quit()
		{
			s_Quit = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}
}
