using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The example's scenes for a new player, against a new game server stand-in in this process.
public class Game
{
	static GameServer server;
	static string host;
	public string output = string.Empty;

	public Game (string scene, RuntimePlatform platform = RuntimePlatform.WindowsWebPlayer, string serverUrl = null)
	{
		if (server != null)
			server.Stop ();
		int port = FreePort ();
		server = new GameServer (port, Path.Combine (AppContext.BaseDirectory, "players.txt"));
		server.Start ();
		host = "http://127.0.0.1:" + port;
		Engine.Reset ();
		Application.platform = platform;
		UnityEngine.Random.seed = 1;
		Scenes.Add (serverUrl ?? host);
		Do ("load " + scene);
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

	// a server that takes the connection and never answers
	public static string Silent ()
	{
		silent = silent ?? new TcpListener (IPAddress.Loopback, 0);
		silent.Start ();
		return "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port;
	}

	static TcpListener silent;

	// the logged-in player's saved game on the server; with a query, stores that first
	public static string Saved (string store = "")
	{
		using (HttpClient client = new HttpClient ())
			return client.GetStringAsync (host + "/save?id_player=" + Ctrl.Instance.id + "&hash=" + Ctrl.Instance.hash + store).Result;
	}

	static string AllIdsBut (params int[] left)
	{
		return string.Join (",", Singleton<AreaImport>.Instance.LoadAreas ().SelectMany (a => a.subAreas.Concat (a.ossos).Append (a))
			.Select (o => o.id).Except (left));
	}

	// logged in as the first player of players.txt, on the choice screen
	public static Game LoggedIn (RuntimePlatform platform = RuntimePlatform.WindowsWebPlayer)
	{
		return new Game ("login", platform).Do ("click login", "type 20231001", "click password", "type anatomia1", "click bt_game_ok").Until (() => Ctrl.Instance.connected);
	}

	// waits for an answer from the server, five seconds at most
	public Game Until (Func<bool> done)
	{
		for (int i = 0; i < 50 && !done (); i++)
			Do ("wait 0.1");
		return this;
	}

	// in the game scene with the menu shown
	public static Game AtMenu (Game game = null)
	{
		return (game ?? LoggedIn ()).Do ("click bt_start", "wait 0.8", "click bt_welcome", "wait 0.3");
	}

	// a saved game with only those parts left, continued in a new game scene
	public Game ResumeWith (params int[] left)
	{
		Saved ("&vidas=3&pulos=3&respostas=" + AllIdsBut (left));
		return Do ("load game", "wait 0.8", "click bt_welcome", "wait 0.3", "click bt_continue", "wait 0.7", "click bt_continue_ok");
	}

	// types the current question's answer and confirms it
	public Game AnswerRight ()
	{
		return Do ("type " + Question.Instance.answer, "key Return", "wait 0.7");
	}
}
