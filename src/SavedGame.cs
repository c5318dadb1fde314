/*
 * The saved game kept on the game server: lives, skips and the ids of the parts answered, read
 * and written for the player's id and login hash.
 */
using System;
using System.Xml;
using UnityEngine;

namespace Database
{
	public class SavedGame
	{
		public int vidas;
		public int pulos;
		public string[] respostas;

		public SavedGame (int vidas, int pulos, string[] respostas)
		{
			this.vidas = vidas;
			this.pulos = pulos;
			this.respostas = respostas;
		}

		// the player's saved game at the server
		static string Address (string host, int id, string hash)
		{
			return host + "?id_player=" + id + "&hash=" + hash;
		}

		public static WWW Load (string host, int id, string hash)
		{
			return new WWW (Address (host, id, hash));
		}

		public WWW Write (string host, int id, string hash)
		{
			return new WWW (Address (host, id, hash) + "&vidas=" + vidas + "&pulos=" + pulos + "&respostas=" + string.Join (",", respostas));
		}

		// null when the player has no saved game
		public static SavedGame Parse (string xml)
		{
			XmlDocument doc = new XmlDocument ();
			doc.XmlResolver = null;
			doc.LoadXml (xml);
			if (doc.GetElementsByTagName ("vidas").Count == 0)
				return null;
			return new SavedGame (int.Parse (doc.GetElementsByTagName ("vidas").Item (0).InnerText),
				int.Parse (doc.GetElementsByTagName ("pulos").Item (0).InnerText),
				doc.GetElementsByTagName ("respostas").Item (0).InnerText.Split (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
		}
	}
}
