/*
 * Reads sounds.xml into XMLSounds, gives each a Sound, and plays them by name. Mute and Unmute
 * silence all sound, the buttons' click too.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class SoundManager : Singleton<SoundManager>
{
	private Dictionary<string, Sound> sounds = new Dictionary<string, Sound> ();

	void Awake ()
	{
		XmlDocument xmldoc = new XmlDocument ();
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml (((TextAsset)Resources.Load ("sounds")).text);
		foreach (XmlElement e in xmldoc.GetElementsByTagName ("sound"))
		{
			XMLSound xmlSound = new XMLSound (e.GetAttribute ("name"), e.GetAttribute ("description"), e.GetAttribute ("path"));
			sounds [xmlSound.name] = new Sound (xmlSound, gameObject.AddComponent<AudioSource> ());
		}
	}

	public void Play (string name)
	{
		sounds [name].Play ();
	}

	public void Mute ()
	{
		AudioListener.volume = 0;
	}

	public void Unmute ()
	{
		AudioListener.volume = 1;
	}
}
