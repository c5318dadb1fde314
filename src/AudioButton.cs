/*
 * Toggles game audio on click, muting or unmuting through SoundManager and swapping the button
 * image; audioOn is static, so every AudioButton shares one state and shows it on Awake.
 */
using UnityEngine;

public class AudioButton : Button {
	
	public Object soundOn;
	public Object soundOff;
	private Object obj;
	public AudioSource audio;
	static private bool audioOn = true;

	void Awake(){
		// obj holds either the GUITexture or the SpriteRenderer, so soundOn and soundOff must be
		// Textures or Sprites to match.
		if(guiTexture != null){
			obj = guiTexture;
		}
		else{
			obj = GetComponent<SpriteRenderer>();
		}
		SetSprite(audioOn ? soundOn : soundOff);
	}

	void MouseDown(){
		if(audioOn){
			SoundManager.Instance.Mute();
		}
		else{
			SoundManager.Instance.Unmute();
		}
		audioOn = !audioOn;
		audio.enabled = audioOn;
		SetSprite(audioOn ? soundOn : soundOff);
	}

	void SetSprite(Object texture){
		if(guiTexture != null){
			((GUITexture)obj).texture = (Texture)texture;
		}
		else{
			((SpriteRenderer)obj).sprite = (Sprite)texture;
		}
	}
}
