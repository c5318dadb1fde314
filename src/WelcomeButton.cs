/*
 * Hides the parent panel and activates the menu, the 3D view and the player data objects.
 */
using UnityEngine;

public class WelcomeButton : Button {
	
	public GameObject menu;
	public GameObject view3D;
	public GameObject playerdata;
	
	void MouseDown(){
		transform.parent.gameObject.SetActive(false);
		menu.SetActive(true);
		view3D.SetActive(true);
		playerdata.SetActive(true);
		
	}
}
