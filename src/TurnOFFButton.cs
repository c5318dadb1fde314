/*
 * Quits the application when clicked.
 */
using UnityEngine;

public class TurnOFFButton : MonoBehaviour {

	void OnMouseDown(){
		Application.Quit();
	}
}
