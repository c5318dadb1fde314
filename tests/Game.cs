using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The example's scenes, a new player each time, against the game server stand-in in this process.
public class Game
{
	static readonly int port = FreePort ();
	static readonly GameServer server = StartServer ();
	public string output = string.Empty;

	public Game (string scene, RuntimePlatform platform = RuntimePlatform.WindowsWebPlayer, string host = null)
	{
		Engine.Reset ();
		Application.platform = platform;
		UnityEngine.Random.seed = 7;
		Scenes.Add (host ?? "http://127.0.0.1:" + port);
		Engine.Load (scene);
	}

	// Runs commands as typed into the start; what the engine printed is kept in output.
	public Game Do (params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter writer = new StringWriter ();
		Console.SetOut (writer);
		try {
			foreach (string command in commands)
				Program.Command (command);
		} finally {
			Console.SetOut (console);
		}
		output = writer.ToString ();
		return this;
	}

	public string Show () { return Engine.Describe (); }

	public static T Find<T> (string name) where T : Component { return GameObject.Find (name).GetComponent<T> (); }

	public static int FreePort ()
	{
		TcpListener listener = new TcpListener (IPAddress.Loopback, 0);
		listener.Start ();
		int free = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop ();
		return free;
	}

	static GameServer StartServer ()
	{
		GameServer s = new GameServer (port, Path.Combine (AppContext.BaseDirectory, "players.txt"));
		s.Start ();
		return s;
	}

	// logged in as the first player of players.txt, on the choice screen
	public static Game LoggedIn (string matricula = "20231001", string senha = "anatomia1")
	{
		return new Game ("login").Do ("click login", "type " + matricula, "click password", "type " + senha, "click bt_game_ok", "wait 0.5");
	}

	// in the game scene with the menu shown
	public static Game AtMenu (Game game = null)
	{
		return (game ?? LoggedIn ()).Do ("click bt_start", "wait 0.8", "click bt_welcome", "wait 0.3");
	}
}
