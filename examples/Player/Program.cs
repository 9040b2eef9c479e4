// The host's part, as the Unity player would do it: the first scene is one GameObject carrying the
// game's start component; then frames run, a frame step apart, until the game quits or the frame
// count given on the command line runs out. Standard input stands in for the mouse: each line names
// a GameObject by its path (UIRoot/ui_world/...); once that object shows (it is waited for a few
// seconds) it is sent OnClick, as NGUI's camera sends it, and the windows shown after it are printed.
// A line "PATH = TEXT" stands in for the keyboard: TEXT is typed into the UIInput at PATH.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

static class Program
{
	static readonly Queue<string> s_Clicks = new Queue<string>();

	static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
		Thread mouse = new Thread(ReadClicks);
		mouse.IsBackground = true;
		mouse.Start();
		GameObject scene = new GameObject("GameStart");
		scene.AddComponent<GameStart>();
		int waited = 0;
		for (int i = 0; i < frames && !Application.isQuitting; i++)
		{
			string click = null;
			lock (s_Clicks)
			{
				if (s_Clicks.Count > 0)
				{
					click = s_Clicks.Peek();
				}
			}
			// A click waits a while for its object to show (the world opens after the connection).
			GameObject target = click != null ? GameObject.Find(PathOf(click)) : null;
			if (click != null && (target != null || ++waited > CLICK_WAIT_FRAMES))
			{
				lock (s_Clicks)
				{
					s_Clicks.Dequeue();
				}
				waited = 0;
				Click(click, target);
			}
			else
			{
				click = null;
			}
			EngineLoop.RunFrame();
			if (click != null)
			{
				Console.WriteLine("shown: " + string.Join(" ", UIMgr.ShownWnds));
			}
			Thread.Sleep((int)(Time.FrameStep * 1000));
		}
		return 0;
	}

	const int CLICK_WAIT_FRAMES = 200;

	static void ReadClicks()
	{
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0)
			{
				lock (s_Clicks)
				{
					s_Clicks.Enqueue(line.Trim());
				}
			}
		}
	}

	const string TYPED = " = ";

	static string PathOf(string line)
	{
		int typed = line.IndexOf(TYPED);
		return typed < 0 ? line : line.Substring(0, typed);
	}

	static void Click(string line, GameObject go)
	{
		string path = PathOf(line);
		if (go == null)
		{
			Console.WriteLine("click: nothing shown at " + path);
			return;
		}
		if (path != line)
		{
			UIInput input = go.GetComponent<UIInput>();
			if (input == null)
			{
				Console.WriteLine("type: no input at " + path);
				return;
			}
			input.text = line.Substring(path.Length + TYPED.Length);
			Console.WriteLine("type: " + path + " = " + input.text);
			return;
		}
		Console.WriteLine("click: " + path);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
