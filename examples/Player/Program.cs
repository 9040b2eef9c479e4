// The host's part, as the Unity player would do it: the first scene is one GameObject carrying the
// game's start component; then frames run, a frame step apart, until the game quits or the frame
// count given on the command line runs out.
using System;
using System.Threading;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
		GameObject scene = new GameObject("GameStart");
		scene.AddComponent<GameStart>();
		for (int i = 0; i < frames && !Application.isQuitting; i++)
		{
			EngineLoop.RunFrame();
			Thread.Sleep((int)(Time.FrameStep * 1000));
		}
		return 0;
	}
}
