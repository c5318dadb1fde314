/*
 * When MouseDown runs, activates the assigned continue confirmation panel.
 */
using UnityEngine;

public class ContinueButton : Button {
	
	// public references
	public GameObject continueConfirmationPanel;
	
	
	// private methods
	void MouseDown() {
		// The panel must be assigned before this runs.
		continueConfirmationPanel.SetActive(true);
	}
	
}
