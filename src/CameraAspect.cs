/*
 * At start, fits the camera viewport to a 3:4 aspect, adding bars above and below or at the sides.
 */
using UnityEngine;

public class CameraAspect : MonoBehaviour {
	
	public bool perspective = false;
	
	// Use this for initialization
	void Start () {
		// Example: a 1024x768 window gives windowaspect 1.333 and scaleheight 1.78, so the else
		// branch sets width 0.5625 centred at x 0.219.
		float targetaspect = .75f;
		float windowaspect = (float)Screen.width / (float)Screen.height;
		float scaleheight = windowaspect / targetaspect;
		Camera camera = GetComponent<Camera>();
		
		if (scaleheight < 1.0f) {
			Rect rect = camera.rect;
			
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
		} else {
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = camera.rect;
			
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			// With perspective set, the pillarboxed viewport is shifted down by 0.12.
			rect.y = perspective ? -.12f : 0;
			
			camera.rect = rect;
		}
	}
}
