// Stand-in for the school's game server: a console program on 127.0.0.1 that logs players in
// from players.txt (matricula;senha;perfil a line) and keeps their saved games in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

public class GameServer
{
	// the game's key and IV, as its login encrypts the password
	const string key = "ENCRYPTION_KEY";
	static readonly byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

	readonly HttpListener listener = new HttpListener ();
	readonly string[] players;
	readonly Dictionary<int, string> hashes = new Dictionary<int, string> ();
	readonly Dictionary<int, string> saves = new Dictionary<int, string> ();

	public GameServer (int port, string playersFile)
	{
		players = File.ReadAllLines (playersFile);
		listener.Prefixes.Add ("http://127.0.0.1:" + port + "/");
	}

	public static void Main (string[] args)
	{
		int port = args.Length > 0 ? int.Parse (args [0]) : 8080;
		new GameServer (port, Path.Combine (AppContext.BaseDirectory, "players.txt")).Start ();
		Console.WriteLine ("game server on http://127.0.0.1:" + port + "/");
		Task.Delay (-1).Wait ();
	}

	public void Start ()
	{
		listener.Start ();
		Task.Run (async () => {
			while (listener.IsListening) {
				HttpListenerContext context = await listener.GetContextAsync ();
				Answer (context);
			}
		});
	}

	public void Stop ()
	{
		listener.Close ();
	}

	void Answer (HttpListenerContext context)
	{
		// the game sends the encrypted password as it is: read the raw query, not the decoded one
		Dictionary<string, string> query = new Dictionary<string, string> ();
		foreach (string pair in context.Request.Url.Query.TrimStart ('?').Split ('&'))
			if (pair.Contains ("="))
				query [pair.Substring (0, pair.IndexOf ('='))] = pair.Substring (pair.IndexOf ('=') + 1);
		string body;
		lock (this)
			body = context.Request.Url.AbsolutePath == "/login" ? Login (query) : Save (query);
		if (body == null)
			context.Response.StatusCode = 403;
		byte[] bytes = Encoding.UTF8.GetBytes (body ?? "forbidden");
		context.Response.ContentType = "text/xml; charset=utf-8";
		context.Response.OutputStream.Write (bytes, 0, bytes.Length);
		context.Response.Close ();
	}

	string Login (Dictionary<string, string> query)
	{
		string matricula, senhacrypt;
		query.TryGetValue ("matricula", out matricula);
		query.TryGetValue ("senhacrypt", out senhacrypt);
		for (int i = 0; i < players.Length; i++) {
			string[] player = players [i].Split (';');
			if (player.Length == 3 && player [0] == matricula && Encrypt (player [1]) == senhacrypt) {
				int id = i + 1;
				hashes [id] = Convert.ToHexString (RandomNumberGenerator.GetBytes (16)).ToLowerInvariant ();
				return "<login><id_player>" + id + "</id_player><hash>" + hashes [id] + "</hash><perfil>" + player [2] + "</perfil></login>";
			}
		}
		return "<login><id_player>0</id_player></login>";
	}

	// null when the hash is not the one from that player's last login
	string Save (Dictionary<string, string> query)
	{
		int id;
		string hash, vidas;
		query.TryGetValue ("hash", out hash);
		if (!query.ContainsKey ("id_player") || !int.TryParse (query ["id_player"], out id) || !hashes.ContainsKey (id) || hashes [id] != hash)
			return null;
		if (query.TryGetValue ("vidas", out vidas))
			saves [id] = "<save><vidas>" + int.Parse (vidas) + "</vidas><pulos>" + int.Parse (query ["pulos"]) + "</pulos><respostas>"
				+ WebUtility.UrlDecode (query ["respostas"]) + "</respostas></save>";
		return saves.ContainsKey (id) ? saves [id] : "<save/>";
	}

	static string Encrypt (string password)
	{
		using (DES des = DES.Create ())
			return Convert.ToBase64String (des.CreateEncryptor (Encoding.UTF8.GetBytes (key.Substring (0, 8)), IV).TransformFinalBlock (Encoding.UTF8.GetBytes (password), 0, Encoding.UTF8.GetByteCount (password)));
	}
}
