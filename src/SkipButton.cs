/*
 * Loads the scene whose build index follows the current one.
 */
using UnityEngine;

public class SkipButton : Button {
	
	void MouseDown(){
		Application.LoadLevel(Application.loadedLevel+1);
	}
}
