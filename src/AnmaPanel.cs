/*
 * Plays a two-stage opening animation each time the panel is enabled. First it stretches
 * vertically to scale 1 while sliding down. Then it stretches horizontally to scale 1 while
 * sliding right. When disabled, it puts back the position and scale captured on enable.
 */
using UnityEngine;

public class AnmaPanel : MonoBehaviour {
	private Vector3 startPosition;
	private Vector3 startScale;
	private Vector3 targetPosition;
	private Vector3 targetScale;
	private float timer = 0;
	private bool anima = false;
	private bool step1 = false;
	private Vector3 originPosition;
	private Vector3 originScale;
	
	void OnEnable(){
		timer = 0;
		step1 = false;
		originPosition = transform.position;
		originScale = transform.localScale;
		startPosition = transform.position;
		startScale = transform.localScale;
		targetPosition = startPosition;
		// The object needs a SpriteRenderer with a sprite: the downward slide is the sprite's
		// pixel height divided by 200, so a 400-pixel-high sprite moves down 2 units.
		targetPosition.y -= (GetComponent<SpriteRenderer>().sprite.rect.height/200);
		targetScale = startScale;
		targetScale.y = 1;
		anima = true;
	}

	// volta ao lugar de origem para abrir igual da proxima vez
	void OnDisable(){
		transform.position = originPosition;
		transform.localScale = originScale;
	}

	void Update() {
		if(anima){
			// timer grows by 0.05 per frame, so each stage takes about 20 frames; Lerp clamps at
			// 1, so after the second stage the panel simply stays at its target while anima
			// remains true.
			transform.position = Vector3.Lerp(startPosition, targetPosition, timer);
			transform.localScale = Vector3.Lerp(startScale, targetScale, timer);
			// When the vertical stage passes 1, its y values become the new start, so the second
			// stage animates only x, by the sprite width divided by 200.
			if(!step1 && timer>1){
				step1 = true;
				timer = 0;
				startPosition.y = targetPosition.y;
				startScale.y = targetScale.y;
				targetPosition.x += (GetComponent<SpriteRenderer>().sprite.rect.width/200);
				targetScale.x = 1;
			}
			timer += .05f;
		}
		
	}
}
