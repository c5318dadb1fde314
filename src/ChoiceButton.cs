/*
 * On click, stores this choice's value as Ctrl's model and flips the active state of the first two
 * targets.
 */
using UnityEngine;

public class ChoiceButton : MonoBehaviour {
	public string value;
	public GameObject[] target;

	void OnMouseDown(){
		Ctrl.Instance.model = value;
		target[0].SetActive(!target[0].activeSelf);
		target[1].SetActive(!target[1].activeSelf);
	}
}
