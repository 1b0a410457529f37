// The tests' shared harness: one game a test run on a temp save folder and a free loopback port, driven like the start program.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[CollectionDefinition("game", DisableParallelization = true)]
public class GameCollection : ICollectionFixture<Harness>
{
}

public class Harness
{
	public static readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

	static Harness()
	{
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
		Environment.SetEnvironmentVariable("SERVER_URL", FreeUrl());
		AppDomain.CurrentDomain.ProcessExit += (s, e) => Directory.Delete(dataPath, true);
		Commands.Start();
	}

	public static string FreeUrl()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return "http://127.0.0.1:" + port + "/";
	}

	// runs the start program's commands, a frame each; gives what they printed
	public static string Run(params string[] lines)
	{
		StringWriter w = new StringWriter();
		foreach (string line in lines)
			Commands.Execute(line, w);
		return w.ToString();
	}

	// the visible control named like the path's last part under ancestors named like the other parts, else null
	public static BitControl Control(string path)
	{
		return Commands.Find(path);
	}

	// the menu scene loaded afresh, by default without the files that earlier tests saved
	public static void Reload(bool clear = true)
	{
		if (clear)
			foreach (string f in Directory.GetFiles(Application.persistentDataPath))
				File.Delete(f);
		SceneManager.LoadScene("_menu");
		Engine.Step();
	}

	// the demo user signed in on a reloaded menu scene, then past the shop to the main menu
	public static void Login(bool clear = true, bool pastShop = true)
	{
		Reload(clear);
		Control("log_email").Text = "demo@example.com";
		Control("log_password").Text = "secret1";
		Run("click btn_login");
		if (pastShop && Control("shop") != null)
			Run("click btn_next");
	}

	// from the main menu: Champions Cup with the club of the given row, drawn, started and saved; ends on the tournament screen
	public static void NewClubGame(int row = 2)
	{
		Run("click btn_new_game", "click CL", "click grid_clubs/row " + row, "click btn_next", "click btn_next", "wait 3.1", "click btn_next", "wait 2.1");
	}
}
