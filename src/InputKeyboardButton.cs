/*
 * Opens the on-screen keyboard prefilled with the parent InputController's text and keeps the
 * handle on Player.
 */
using UnityEngine;

public class InputKeyboardButton : Button{
	void MouseDown(){
		Player.Instance.keyboard = TouchScreenKeyboard.Open(transform.parent.GetComponent<InputController>().inputText);
	}
}
