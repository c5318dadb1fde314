/*
 * Shows the assigned welcome panel when clicked.
 */
using UnityEngine;

public class HelpButton : Button {
	
	public GameObject welcomePanel;
	
	void MouseDown(){
		welcomePanel.SetActive(true);
	}
}
