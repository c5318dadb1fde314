/*
 * Ends the game and sets the state machine to Menu. On iPhone and Android it then loads the login
 * scene; elsewhere it runs JavaScript that clicks the parent page's element with id cboxClose.
 */
using UnityEngine;

public class QuitConfirmationButton : Button {
	void MouseDown(){
		transform.parent.gameObject.SetActive(false);
		Player.Instance.EndGame();
		Camera.main.GetComponent<StateMachineFake>().ChangeState(StateMachineFake.States.Menu);
		switch(Application.platform){
		case RuntimePlatform.IPhonePlayer:
		case RuntimePlatform.Android:
			Application.LoadLevel("login");
			break;
		default:
			Application.ExternalEval("window.parent.document.getElementById(\"cboxClose\").click();");
			break;
		}
	}
}
