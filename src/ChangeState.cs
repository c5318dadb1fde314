/*
 * On click, switches the StateMachineFake on the main camera to the configured state.
 */
using UnityEngine;

public class ChangeState : MonoBehaviour {

	public StateMachineFake.States state;
	
	void OnMouseDown(){
		Camera.main.GetComponent<StateMachineFake>().ChangeState(state);
	}
	
}
