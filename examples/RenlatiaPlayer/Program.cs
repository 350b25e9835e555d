// The console player: does the engine host's part (scenes, frames, input) and takes typed commands.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	/// <summary>
	/// Start calls Register, so this flag keeps scenes and the loading texture from being
	/// registered twice.
	/// </summary>
	private static bool _registered;
	/// <summary>
	/// Non-null only while Execute runs; Print writes here then, and otherwise to the console.
	/// </summary>
	private static StringBuilder _out;

	public static void Register()
	{
		if (_registered)
		{
			return;
		}
		_registered = true;

		Host.RegisterScene(0, "menu", MenuScene.Build);
		Host.RegisterScene(1, "story", StoryScene.Build);
		Host.RegisterScene(2, "level", LevelScene.Build);
		Host.RegisterScene(3, "map", MapScene.Build);
		Host.RegisterScene(4, "builder", BuilderScene.Build);
		Resources.Register("Images/LoadingScreen", new Texture2D("LoadingScreen"));
		// Host log lines go through Print, so inside a command they join that command's output.
		Host.Logged += line => Print("log: " + line);
	}

	public static void Start(string sceneName)
	{
		// Makes number formatting, such as the volume in show, independent of the machine's
		// culture.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Register();
		Host.LoadScene(sceneName);
		// Runs two frames after loading, so the scene has been stepped before the first command is
		// read.
		Host.Frames(2);
	}

	public static string Execute(string commandLine)
	{
		_out = new StringBuilder();
		var scene = Host.SceneName;
		// Splits into at most two parts: "click PlayBtn" gives command "click" and argument
		// "PlayBtn", while a blank line gives no parts and the command "".
		var parts = commandLine.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		var arg = parts.Length > 1 ? parts[1].Trim() : "";
		switch (parts.Length > 0 ? parts[0] : "")
		{
			// Empty input and quit produce no output here; Main ends the loop on quit.
			case "":
			case "quit":
				break;
			case "show":
				Show();
				break;
			case "click":
				Click(arg);
				break;
			case "key":
				KeyCode key;
				// The parse ignores case, so "space" matches KeyCode.Space.
				if (Enum.TryParse(arg, true, out key))
				{
					Host.PressKey(key);
					Host.Frame();
				}
				else
				{
					Print("no key " + arg);
				}
				break;
			case "swipe":
				Swipe(arg);
				break;
			case "wait":
				int n;
				// Negative or non-numeric counts are rejected with a message.
				if (int.TryParse(arg, out n) && n >= 0)
				{
					Host.Frames(n);
				}
				else
				{
					Print("wait needs a number of frames");
				}
				break;
			default:
				Print("commands: show | click NAME | key KEYCODE | swipe up|down|left|right | wait N | quit");
				break;
		}
		// A scene change is found by comparing names from before and after the command; the new
		// scene then gets one more frame.
		if (Host.SceneName != scene)
		{
			Print("scene " + Host.SceneName);
			Host.Frame();
		}
		var result = _out.ToString();
		// Resetting to null sends later prints, such as log lines between commands, straight to
		// the console.
		_out = null;
		return result;
	}

	private static void Print(string line)
	{
		if (_out != null)
		{
			_out.AppendLine(line);
		}
		else
		{
			Console.WriteLine(line);
		}
	}

	/// <summary>
	/// Acts on the first active object with this name that has a Button; same-named inactive or
	/// button-less objects are skipped. One frame runs whether the click fired or was refused.
	/// </summary>
	private static void Click(string name)
	{
		foreach (var go in Host.SceneObjects)
		{
			var btn = go.GetComponent<Button>();
			if (go.name != name || !go.activeInHierarchy || btn == null)
			{
				continue;
			}
			if (btn.interactable)
			{
				btn.onClick.Invoke();
			}
			else
			{
				Print(name + " is not interactable");
			}
			Host.Frame();
			return;
		}
		Print("no button " + name);
	}

	/// <summary>
	/// Presses at the screen centre, drags 200 pixels, then releases, with one frame per step. On
	/// an 800x600 screen, "up" presses at (400,300) and releases at (400,500).
	/// </summary>
	private static void Swipe(string dir)
	{
		var d = dir == "up" ? Vector3.up : dir == "down" ? Vector3.down : dir == "left" ? Vector3.left
			: dir == "right" ? Vector3.right : Vector3.zero;
		if (d == Vector3.zero)
		{
			Print("swipe up|down|left|right");
			return;
		}
		var centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		Host.SetMouse(true, centre);
		Host.Frame();
		Host.SetMouse(true, centre + d * 200f);
		Host.Frame();
		Host.SetMouse(false, centre + d * 200f);
		Host.Frame();
	}

	/// <summary>
	/// Lists only active objects. One object can give several lines: a panel line, its text with
	/// newlines shown as \n, its sprite, and a button line.
	/// </summary>
	private static void Show()
	{
		var sb = new StringBuilder();
		sb.AppendLine("scene " + Host.SceneName);
		foreach (var go in Host.SceneObjects)
		{
			if (!go.activeInHierarchy)
			{
				continue;
			}
			if (go.name.StartsWith("Panel"))
			{
				sb.AppendLine("panel " + go.name + " shown");
			}
			var text = go.GetComponent<Text>();
			if (text != null)
			{
				sb.AppendLine(go.name + ": " + (text.text ?? "").Replace("\n", "\\n"));
			}
			var img = go.GetComponent<Image>();
			if (img != null && img.sprite != null)
			{
				sb.AppendLine(go.name + " [" + img.sprite.name + "]");
			}
			var btn = go.GetComponent<Button>();
			if (btn != null)
			{
				sb.AppendLine("button " + go.name + (btn.interactable ? "" : " (not interactable)"));
			}
		}
		if (Kit.ExtraShow != null)
		{
			Kit.ExtraShow(sb);
		}
		Print(sb.ToString().TrimEnd('\n', '\r'));
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		Player.Start(args.Length > 0 ? args[0] : "menu");
		string line;
		// Stops on a host quit request, end of input, or a "quit" line.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			Console.Write(Player.Execute(line));
		}
	}
}
