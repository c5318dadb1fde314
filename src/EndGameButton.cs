/*
 * Hides the parent panel, then ends the game through Player.
 */
using UnityEngine;

public class EndGameButton : Button {
	void MouseDown(){
		transform.parent.gameObject.SetActive(false);
		Player.Instance.EndGame();
	}
}
