using UnityEngine;

/// <summary>
/// A sound from sounds.xml with the AudioSource that plays its clip.
/// </summary>
public class Sound
{
	public XMLSound xmlSound;
	public AudioSource source;

	public Sound (XMLSound xmlSound, AudioSource source)
	{
		this.xmlSound = xmlSound;
		this.source = source;
		source.clip = Resources.Load (xmlSound.path) as AudioClip;
	}

	public void Play ()
	{
		source.Play ();
	}
}
