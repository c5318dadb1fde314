/*
 * Closes the confirmation panel, performs the skip through Player, and disables zoom on the 3D
 * view.
 */
using UnityEngine;

public class PularConformationButton : Button {

	void MouseDown(){
		transform.parent.gameObject.SetActive(false);
		Player.Instance.Pular();
		Player.Instance.view3D.GetComponent<Movement3D>().DisableZoom();
	}
}
