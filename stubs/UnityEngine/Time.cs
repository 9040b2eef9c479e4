// Stand-in for Unity's UnityEngine.Time: the clock of the engine stand-in's frame loop, which
// advances by a fixed step each frame so that runs repeat.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Seconds one frame of EngineLoop advances the clock.</summary>
		public const float FrameStep = 1f / 30f;

		internal static float s_Time;
		internal static float s_RealTime;
		internal static int s_FrameCount;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		public static float time
		{
			get { return s_Time; }
		}

		public static float deltaTime
		{
			get { return FrameStep * timeScale; }
		}

		public static float realtimeSinceStartup
		{
			get { return s_RealTime; }
		}

		public static int frameCount
		{
			get { return s_FrameCount; }
		}
	}
}
