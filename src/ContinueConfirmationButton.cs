/*
 * Hides the parent confirmation panel and sends ContinueGame to the object named "Player".
 */
using UnityEngine;

public class ContinueConfirmationButton : Button {

	void MouseDown(){
		transform.parent.gameObject.SetActive(false);
		GameObject.Find("Player").GetComponent<Player>().SendMessage("ContinueGame");
	}
}
