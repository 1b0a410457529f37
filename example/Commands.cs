// The host's part: starts the sign-in stand-in, registers and loads the scenes, and carries out typed commands.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Commands
{
	public const string help = "commands: click PATH, down PATH, up PATH, enter PATH, move PATH X Y, key [TEXT], wait SECONDS, goal [rival] [SHIRT], show, quit";

	static BitControl _over;

	public static void Start()
	{
		Server.Initialize(null, null);
		if (Environment.GetEnvironmentVariable("SIGNIN_SERVICE") != "off")
			SignInService.Start(Server.url);
		Engine.RegisterScene("_menu", MenuSceneBuilder.Build);
		Engine.RegisterScene("game", GameSceneBuilder.Build);
		SceneManager.LoadScene("_menu");
		Engine.Step();
	}

	// Runs one command, then one frame (which carries out a pending scene load).
	public static void Execute(string line, TextWriter output)
	{
		// Trim drops outer spaces and Split with a count of 2 keeps everything after the first
		// space as one argument, so "move menu/btn_back 3 4" gives the command "move" and the
		// argument "menu/btn_back 3 4".
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		try
		{
			switch (words[0])
			{
				// An empty line returns before Engine.Step, so no frame runs.
				case "": return;
				// Each raise lambda returns the control's answer; false is reported by Raise as
				// disabled.
				case "click": Raise(arg, output, c => c.RaiseClick()); break;
				case "down": Raise(arg, output, c => c.RaiseDown()); break;
				case "up": Raise(arg, output, c => c.RaiseUp()); break;
				// Before the new control gets Enter, the control entered last gets Exit; _over
				// changes only when the new path is found.
				case "enter":
					// the pointer leaves the control it was over
					if (_over != null)
						_over.RaiseExit();
					Raise(arg, output, c => (_over = c).RaiseEnter());
					break;
				case "move":
					string[] xy = arg.Split(' ');
					int n = xy.Length;
					// The last two words are X and Y and the rest is the path, so "move a/b 3.5
					// -2" raises Move on a/b with (3.5, -2). Invariant culture makes "." the
					// decimal mark in any locale. With fewer than two words, string.Join gets a
					// negative count and throws, which the catch prints.
					Raise(string.Join(" ", xy, 0, n - 2), output, c => c.RaiseMove(new Vector2(float.Parse(xy[n - 2], CultureInfo.InvariantCulture), float.Parse(xy[n - 1], CultureInfo.InvariantCulture))));
					break;
				case "key":
					TouchScreenKeyboard k = TouchScreenKeyboard.current;
					// With a keyboard open, an empty argument closes it and any other text is
					// appended to what it holds.
					if (k == null || !k.active)
						output.WriteLine("no keyboard open");
					else if (arg == "")
						k.active = false;
					else
						k.text += arg;
					break;
				// Runs the engine for the given seconds, and then the usual single frame follows.
				case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
				case "goal":
					// States at or after HalfTime in GameState's order count as no match being
					// played; returning here skips the frame.
					if (GameController.current == null || Game.system.state >= GameState.HalfTime)
					{
						output.WriteLine("no match is being played");
						return;
					}
					Goal(arg);
					break;
				case "show":
					// Only root objects are passed in, because Show walks each subtree itself.
					foreach (GameObject g in Engine.objects)
						if (g.transform.parent == null)
							Show(g, 0, output);
					break;
				// Unknown words print the help text and run no frame.
				default: output.WriteLine(help); return;
			}
			// A frame follows every handled command, so a scene load requested by a click takes
			// effect before the next line is read.
			Engine.Step();
		}
		catch (Exception e)
		{
			// Any exception prints in full and skips the frame; the input loop keeps going.
			output.WriteLine("error: " + e);
		}
	}

	// The match engine's calls on a goal: for your side, or with "rival" for the other, by the player with that shirt number, else the side's last player.
	static void Goal(string arg)
	{
		// "rival 7" picks the rival team and shirt "7", "7" picks your team, and a bare "rival"
		// leaves an empty shirt that matches no one, so the last player scores.
		bool rival = arg.StartsWith("rival");
		BaseTeam team = rival ? Game.rivalTeam : Game.myTeam;
		string shirt = rival ? arg.Substring(5).Trim() : arg;
		// Shirt numbers are compared as text; with an empty friends list the index is -1 and the
		// throw is caught in Execute.
		BasePlayer scorer = team.friends.Find(p => p.data.per.number.ToString() == shirt) ?? team.friends[team.friends.Count - 1];
		EventInfo e = new EventInfo(GameState.Goal, scorer, null);
		// Goal stats and the score are updated, then the event goes to the position indicator and
		// the btn_tekrar replay button is shown.
		team.stats.AddGoal(e, scorer, null);
		team.stats.score++;
		PositionIndicatorController.current.OnAddNewEvent(e);
		OyunUstMenu.current.btn_tekrar.Visible = true;
	}

	static void Raise(string path, TextWriter output, Func<BitControl, bool> raise)
	{
		BitControl c = Find(path);
		if (c == null)
			output.WriteLine("no control " + path);
		else if (!raise(c))
			output.WriteLine(path + " is disabled");
	}

	// The first visible control named like the last part of the path whose ancestors hold the other parts in order.
	public static BitControl Find(string path)
	{
		// The last part must equal the object's name; walking up from its parent, each ancestor
		// that matches the next part to the left uses up that part, and other ancestors are
		// skipped. So "menu/btn_back" finds btn_back under navbar under menu. Results come in
		// Engine.objects order.
		string[] parts = path.Split('/');
		foreach (GameObject g in Engine.objects)
		{
			BitControl c = g.GetComponent<BitControl>();
			if (c == null || g.name != parts[parts.Length - 1] || !Visible(c))
				continue;
			int i = parts.Length - 2;
			for (Transform t = g.transform.parent; t != null && i >= 0; t = t.parent)
				if (t.name == parts[i])
					i--;
			if (i < 0)
				return c;
		}
		return null;
	}

	static bool Visible(BitControl c)
	{
		// Inactive objects are hidden, and so is any control whose own or ancestor BitControl has
		// Visible false.
		if (!c.gameObject.activeInHierarchy)
			return false;
		for (Transform t = c.transform; t != null; t = t.parent)
		{
			BitControl p = t.GetComponent<BitControl>();
			if (p != null && !p.Visible)
				return false;
		}
		return true;
	}

	/// <summary>
	/// Prints one indented line per visible control, like: btn_back "Back" [icon] #FF0000FF
	/// (disabled). An inactive object or hidden control cuts off its whole subtree. Objects without
	/// a BitControl print nothing, and their children stay at the same depth.
	/// </summary>
	static void Show(GameObject g, int depth, TextWriter output)
	{
		BitControl c = g.GetComponent<BitControl>();
		if (!g.activeSelf || c != null && !c.Visible)
			return;
		if (c != null)
		{
			string line = new string(' ', 2 * depth++) + g.name;
			if (!string.IsNullOrEmpty(c.Text))
				line += " \"" + c.Text.Replace("\n", " ") + "\"";
			if (c.Image != null)
				line += " [" + c.Image.name + "]";
			// Non-white colours are printed as RGBA hex, each channel times 255 and truncated, so
			// 0.5 gives 7F.
			if (c.Color != Color.white)
				line += string.Format(" #{0:X2}{1:X2}{2:X2}{3:X2}", (int)(c.Color.r * 255), (int)(c.Color.g * 255), (int)(c.Color.b * 255), (int)(c.Color.a * 255));
			if (!c.Enabled)
				line += " (disabled)";
			output.WriteLine(line);
		}
		for (int i = 0; i < g.transform.childCount; i++)
			Show(g.transform.GetChild(i).gameObject, depth, output);
	}
}
