/*
 * Opens the skip confirmation panel while Player has pulos left, otherwise shows the no-skip
 * feedback; each step logs to the hosting page's JavaScript console via ExternalEval.
 */
using UnityEngine;

public class PularButton : Button {

	public GameObject pularConfirmationPanel;
	public GameObject puloFeedback;

	void MouseDown(){
		Application.ExternalEval("console.log('pulando...');");
		if(Player.Instance.pulos > 0){
			pularConfirmationPanel.SetActive(true);
		}else{
			Application.ExternalEval("console.log('zero pulos...');");
			puloFeedback.SetActive(true);
		}
		
	}

	void OnDisable() {
		Application.ExternalEval("console.log('pulo disabled');");
	}

}
