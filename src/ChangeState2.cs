/*
 * During Game, Game2 or Game3, each click advances a sequence: the first click goes to Game2, the
 * next two go to Feedback, and later ones go to Menu.
 */
using UnityEngine;

public class ChangeState2 : MonoBehaviour {

	public int stateNum;
	
	void OnMouseDown(){
		StateMachineFake.States states = Camera.main.GetComponent<StateMachineFake>().states;
		if(states == StateMachineFake.States.Game || states == StateMachineFake.States.Game2 || states == StateMachineFake.States.Game3){
			StateMachineFake.States state = StateMachineFake.States.Menu;
			if(stateNum == 0) state = StateMachineFake.States.Game2;
			if(stateNum == 1) state = StateMachineFake.States.Feedback;
			if(stateNum == 2) state = StateMachineFake.States.Feedback;
			Camera.main.GetComponent<StateMachineFake>().ChangeState(state);
			// The counter only advances when a state change was issued.
			stateNum ++;
		}
		
	}
	
}
