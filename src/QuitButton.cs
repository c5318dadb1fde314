using UnityEngine;

public class QuitButton : Button {
	
	// public references
	public GameObject quitConfirmationPanel;
	
	
	// private methods
	void MouseDown() {
		quitConfirmationPanel.SetActive(true);
	}
}
