/*
 * Closes the confirmation panel and starts a new game through Player.
 */
using UnityEngine;

public class NewgameConfirmationButton : Button {

	void MouseDown(){
		transform.parent.gameObject.SetActive(false);
		Player.Instance.NewGame();
	}
}
