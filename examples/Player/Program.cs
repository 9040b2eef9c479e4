// The host's part, as the Unity player would do it: the first scene is one GameObject carrying the
// game's start component; then frames run, a frame step apart, until the game quits or the frame
// count given on the command line runs out. Standard input stands in for the mouse: each line names
// a GameObject by its path (UIRoot/ui_world/...); once that object shows (it is waited for a few
// seconds) it is pressed, released and sent OnClick, as NGUI's camera sends a mouse click, and the
// windows shown after it are printed; a disabled button takes no click.
// A line "PATH = TEXT" stands in for the keyboard: TEXT is typed into the UIInput at PATH.
// Three more lines stand in for callers the engine or a missing file holds: "PATH -> METHOD" sends
// METHOD to the object at PATH, as a building's tap reaches its scene script; "open FLAG" opens the
// window of that UIFlag through UIMgr.ShowUISync; "scene TYPE" switches to that ScenceType through
// SceneSwitchMgr.TrySwitch, as the game's own openers and switches do.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Scene;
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
			bool command = click != null && (click.StartsWith(OPEN) || click.StartsWith(SCENE));
			GameObject target = click != null && !command ? GameObject.Find(PathOf(click)) : null;
			if (click != null && (command || target != null || ++waited > CLICK_WAIT_FRAMES))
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

	/// <summary>Whether a script on the object has a method of that name, as SendMessage finds it.</summary>
	static bool Receives(GameObject go, string method)
	{
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
		{
			for (Type t = script.GetType(); t != null; t = t.BaseType)
			{
				if (t.GetMember(method, MemberTypes.Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Length > 0)
				{
					return true;
				}
			}
		}
		return false;
	}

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
	const string SENT = " -> ";
	const string OPEN = "open ";
	const string SCENE = "scene ";

	static string PathOf(string line)
	{
		int end = line.IndexOf(TYPED) >= 0 ? line.IndexOf(TYPED) : line.IndexOf(SENT);
		return end < 0 ? line : line.Substring(0, end);
	}

	static void Click(string line, GameObject go)
	{
		if (line.StartsWith(OPEN))
		{
			string flag = line.Substring(OPEN.Length).Trim();
			if (!Enum.IsDefined(typeof(UIFlag), flag))
			{
				Console.WriteLine("open: no window " + flag);
				return;
			}
			Console.WriteLine("open: " + flag);
			UIMgr.ShowUISync((UIFlag)Enum.Parse(typeof(UIFlag), flag));
			return;
		}
		if (line.StartsWith(SCENE))
		{
			string type = line.Substring(SCENE.Length).Trim();
			if (!Enum.IsDefined(typeof(ScenceType), type))
			{
				Console.WriteLine("scene: no scene type " + type);
				return;
			}
			Console.WriteLine("scene: " + type);
			SceneSwitchMgr.TrySwitch(new ScenceTypeSwitch((ScenceType)Enum.Parse(typeof(ScenceType), type)));
			return;
		}
		string path = PathOf(line);
		if (go == null)
		{
			Console.WriteLine("click: nothing shown at " + path);
			return;
		}
		if (line.IndexOf(SENT) == path.Length)
		{
			string method = line.Substring(path.Length + SENT.Length).Trim();
			if (!Receives(go, method))
			{
				Console.WriteLine("send: no method " + method + " at " + path);
				return;
			}
			Console.WriteLine("send: " + path + SENT + method);
			go.SendMessage(method);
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
		// NGUI's camera hits only a collider that is on, and a disabled button turns its collider off.
		UIImageButton image = go.GetComponent<UIImageButton>();
		UIButton button = go.GetComponent<UIButton>();
		if ((image != null && !image.isEnabled) || (button != null && !button.isEnabled))
		{
			Console.WriteLine("click: " + path + " is disabled");
			return;
		}
		Console.WriteLine("click: " + path);
		// NGUI's camera: OnPress(true) on the button down, OnPress(false) on the release, then OnClick.
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
	}
}
