/*
 * When Player is in its first time, a new game starts at once; otherwise the confirmation panel
 * asks first.
 */
using UnityEngine;

public class NewgameButton : Button {

	public GameObject newgameConfirmationPanel;
	
	void MouseDown(){
		if(HasGameSave() ){
			newgameConfirmationPanel.SetActive(true);
		}else{
			Player.Instance.NewGame();
		}
	}

	bool HasGameSave(){
		return !Player.Instance._firstTime;
	}
}
