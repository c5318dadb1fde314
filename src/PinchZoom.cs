using UnityEngine;

public class PinchZoom : MonoBehaviour {
	
	public float zoom;
	public Movement3D mv3d;
	public float perspectiveZoomSpeed = 0.005f;
	public float orthoZoomSpeed = 0.005f;
	
	// Use this for initialization
	void Start () {
		zoom = camera.orthographicSize;
		mv3d = Player.Instance.view3D.GetComponent<Movement3D>();
	}
	
	// Update is called once per frame
	void Update () {
		// If there are two touches on the device...
		if (Input.touchCount == 2 && mv3d.isZoomable()){
			// Store both touches.
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
	 
			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
	 
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
	 
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			
			Vector3 center = new Vector3(Mathf.Abs(touchOne.position.x - touchZero.position.x)/2 + Mathf.Min(touchZero.position.x, touchOne.position.x), Screen.height-(Mathf.Max(touchZero.position.y, touchOne.position.y)-Mathf.Abs(touchZero.position.y-touchOne.position.y)/2), this.camera.nearClipPlane);

			if(deltaMagnitudeDiff!=0){
				Camera.main.transform.LookAt(Ctrl.Instance.FindCenterPoint(GameObject.FindGameObjectsWithTag("selected")));
			}
			
			
			
			if(camera.isOrthoGraphic){
				float targetValue = camera.orthographicSize + deltaMagnitudeDiff * orthoZoomSpeed;
				camera.orthographicSize = (targetValue < zoom/1.5f) ? zoom/1.5f : ( (targetValue > zoom*2.0f) ? zoom*2.0f : targetValue );
				
			}else{
				camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

				// Keep the field of view between zoom/1.5 and zoom*2.
				camera.fieldOfView = Mathf.Clamp(camera.fieldOfView, zoom/1.5f, zoom*2f);
			}
		}
	}
	
	
	
	void OnGUI(){
	}
	

}
