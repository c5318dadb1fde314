/*
 * Overlays Unity IMGUI text and password fields on world-space input sprites while loginCam is
 * enabled, and turns a first touch inside the login button's screen area into an OnMouseDown
 * broadcast. Start caches the tagged input objects and the button's screen rectangle once, so both
 * must already be placed by then; OnGUI recomputes each field's rectangle on every call from this
 * object's camera.
 */
using UnityEngine;

public class GUICam : MonoBehaviour {
	public Camera loginCam;
	
	public GameObject[] inputs;
	public int defFontSize;
	
	public GameObject loginButton;
	Rect bpos;
	// Use this for initialization
	void Start () {
		inputs = GameObject.FindGameObjectsWithTag("input");
		
		// Screen points have a bottom-left origin and GUI rects a top-left one, so y is flipped:
		// with sPos.y at 100 on a 600-pixel screen, the rect starts at y 500.
		Vector3 sPos = camera.WorldToScreenPoint(loginButton.transform.position);
		Vector3 wPos = camera.WorldToScreenPoint(new Vector3(loginButton.transform.position.x + loginButton.GetComponent<BoxCollider2D>().size.x, loginButton.transform.position.y + loginButton.GetComponent<BoxCollider2D>().size.y, loginButton.transform.position.z));
		bpos = new Rect(sPos.x, Screen.height - sPos.y,
			wPos.x - sPos.x, wPos.y - sPos.y);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI() {
		if(loginCam.enabled) {
			// A defFontSize of 20 gives 30.
			GUI.skin.textField.fontSize = Mathf.RoundToInt(defFontSize*1.5f);
			
			foreach(GameObject go in inputs) {
				if(!go.GetComponent<SpriteRenderer>().enabled) {
					Vector3 sPos = camera.WorldToScreenPoint(go.transform.position);
					Vector3 wPos = camera.WorldToScreenPoint(new Vector3(go.transform.position.x + go.GetComponent<BoxCollider2D>().size.x, go.transform.position.y + go.GetComponent<BoxCollider2D>().size.y, go.transform.position.z));
					
					loginInput li = (loginInput)go.GetComponent(typeof(loginInput));
					
					if(li.password) {
						li.value = GUI.PasswordField(new Rect(sPos.x, Screen.height - sPos.y,
							wPos.x - sPos.x, wPos.y - sPos.y), li.value, "*"[0], li.maxLength);
					} else {
						li.value = GUI.TextField(new Rect(sPos.x, Screen.height - sPos.y,
							wPos.x - sPos.x, wPos.y - sPos.y), li.value, li.maxLength);
					}
				}
			}
			
			if(Input.touchCount > 0) {
				if(bpos.Contains(new Vector2(Input.GetTouch(0).position.x, Screen.height - Input.GetTouch(0).position.y))) {
					loginButton.BroadcastMessage("OnMouseDown");
				}
			}
		}
	}
}
