using UnityEngine;
using System;

public class Movement3D : MonoBehaviour
{
	
	private const float minZoom = 0.5f; //almost the smallest field i can get without the camera stopping up
	private const float maxZoom = 6f;
	private const float zoomSpeed = 0.1f;
	private Vector3 fixe = Vector3.zero;
	private float defaultZoom;
	private bool zoomAble;
	private Vector3 previousMouse;
	private Vector3 defaultPosition;
	public float tapDelay = 0.8f;
	private float tapTime;

	void Awake () {
		//let's save the defaultZoom..
		defaultZoom = Camera.main.orthographicSize;

		defaultPosition = transform.GetChild (0).position;


	}
	
	void Update () {
		//dirty way to rotate code
		//only rotate if no zoom is applied
		if (!zoomAble) {
			Vector3 tempEuler = transform.eulerAngles;

			tempEuler.y += Time.deltaTime * 50;
			transform.eulerAngles = tempEuler;
		}

		//tap delay
		tapTime -= tapTime > 0 ? Time.deltaTime : -tapTime;
	}

	void OnMouseOver () {
		//only zoom during the zoomable state
		if (zoomAble) {
			//zoom in !! 
			if (Input.GetAxis ("Mouse ScrollWheel") > 0) {
				Camera.main.transform.LookAt(Singleton<Ctrl>.Instance.FindCenterPoint(GameObject.FindGameObjectsWithTag("selected")));
				Camera.main.orthographicSize = Mathf.Max(Camera.main.orthographicSize - zoomSpeed, minZoom);
			}

			//zoom out !
			if (Input.GetAxis ("Mouse ScrollWheel") < 0) {
				Camera.main.transform.LookAt(Singleton<Ctrl>.Instance.FindCenterPoint(GameObject.FindGameObjectsWithTag("selected")));
				Camera.main.orthographicSize = Mathf.Min(Camera.main.orthographicSize + zoomSpeed, maxZoom);
			}

			if (fixe != Vector3.zero) {}
		}
	}

	void OnMouseDown () {
		//save o the initial Mouse position for hot-tracking
		previousMouse = Input.mousePosition;

		//check for tapTime
		//double tap code
		if (tapTime > 0) {
			tapTime = 0;
			Camera.main.transform.LookAt(new Vector3(0,0,40));
			Camera.main.transform.position = new Vector3(0,0,-10);
			Debug.Log("double tap");
		} else {
			//refresh tap time
			tapTime = tapDelay;

			EnableZoom();
		}
	}

	void OnMouseDrag() {
		//track the position of the mouse
		Vector3 currentMouse = Input.mousePosition - previousMouse;
		currentMouse = new Vector3 (0.0f, -1 * currentMouse.x, currentMouse.z);

		transform.eulerAngles += currentMouse;

		previousMouse = Input.mousePosition;
	}

	/// <summary>
	/// Points the camera at the center of the selected objects.
	/// </summary>
	/// <param name="position">Position.</param>
	void AdjustPosition(Vector3 position) {
		Debug.Log("adjust!!" + (-fixe.y).ToString());
		Camera.main.transform.LookAt(Singleton<Ctrl>.Instance.FindCenterPoint(GameObject.FindGameObjectsWithTag("selected")));

	}

	/// <summary>
	/// Sets the fixe position.
	/// </summary>
	/// <param name="fixe">Fixe.</param>
	void SetFixe(Transform fixe) {
		this.fixe = fixe.position.Equals(Vector3.zero) ? defaultPosition : fixe.position;
	}

	/// <summary>
	/// Resets the position.
	/// </summary>
	public void resetPosition() {
		Debug.Log("reset position");

		for(int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).position = defaultPosition;
	}

	/// <summary>
	/// Enables the zoom.
	/// </summary>
	void EnableZoom() {
		zoomAble = true;
	}

	/// <summary>
	/// Disables the zoom.
	/// </summary>
	public void DisableZoom() {
		zoomAble = false;
		Camera.main.orthographicSize = defaultZoom;
		transform.eulerAngles = Vector3.zero;
	}

	/// <summary>
	/// Determines if is zoomable.
	/// </summary>
	/// <returns><c>true</c> if is zoomable; otherwise, <c>false</c>.</returns>
	public bool isZoomable() {
		return zoomAble;
	}

}
