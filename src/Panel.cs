/*
 * Opens a sprite panel in two animated steps each time it is enabled. First it stretches along one
 * axis from a thin strip, then along the other to full size, while sliding from an offset corner
 * point to its resting position. Pop-up panels report open and closed through PopUpOver and can
 * press their own OK button after a delay.
 */
using UnityEngine;

public enum Direction
{
	Horizontal,
	Vertical
}

public class Panel : MonoBehaviour
{
	public float animationTime = 0.3f;
	public float waitTime = 3.5f;
	private float closeTimer = 3.5f;
	public Direction startsWith;
	public bool startsEnabled;

	public bool popUp;
	public bool autoClose;

	private float timer;
	private bool animating;
	private bool firstStepComplete;

	private const float conversionFactor = 100f;
	private const float startScaleSize = 0.04f;

	private Rect spriteRect;
	private Vector3 scale0;
	private Vector3 scale1;
	private Vector3 position0;
	private Vector3 position1;
	private Vector3 position2;

	void Awake ()
	{
		spriteRect = GetComponent<SpriteRenderer> ().sprite.rect;
		position0 = position2 = transform.position;
		// position0 is offset left and up by half the sprite's rect size over conversionFactor;
		// position1 takes the resting coordinate on the axis that grows first.
		position0.x -= spriteRect.width / 2 / conversionFactor;
		position0.y += spriteRect.height / 2 / conversionFactor;
		position1 = position0;
		if (startsWith == Direction.Horizontal)
		{
			position1.x = position2.x;
			scale0 = scale1 = new Vector3 (0, startScaleSize, 1);
			scale1.x = 1;
		}
		else
		{
			position1.y = position2.y;
			scale0 = scale1 = new Vector3 (startScaleSize, 0, 1);
			scale1.y = 1;
		}

		// Positions are captured while still active, before a panel that starts hidden is switched
		// off.
		if (!startsEnabled)
			gameObject.SetActive (false);
	}
	
	void OnEnable ()
	{
		closeTimer = waitTime;
		if (startsWith == Direction.Horizontal)
			transform.localScale = new Vector3 (0, startScaleSize, 1);
		else
			transform.localScale = new Vector3 (startScaleSize, 0, 1);
		transform.position = position0;
		firstStepComplete = false;
		animating = true;
		timer = 0;
		// Children get SetClickable(false) during the animation and SetClickable(true) once it
		// ends.
		BroadcastMessage ("SetClickable", false);
		if (popUp)
			transform.parent.BroadcastMessage ("PopUpOver", true);
	}

	void OnDisable ()
	{
		if (popUp)
			transform.parent.BroadcastMessage ("PopUpOver", false);
	}
	
	void Update ()
	{
		if (animating)
		{
			if (!firstStepComplete)
			{
				transform.position = Vector3.Lerp (position0, position1, timer);
				transform.localScale = Vector3.Lerp (scale0, scale1, timer);
			}
			else
			{
				transform.position = Vector3.Lerp (position1, position2, timer);
				transform.localScale = Vector3.Lerp (scale1, Vector3.one, timer);
			}
			
			// Each step lasts animationTime seconds: with 0.3, timer passes 1 after about 0.3 s,
			// so opening takes about 0.6 s. Lerp clamps t, so the overshoot stays on the end pose.
			if (timer > 1)
			{
				if (!firstStepComplete)
				{
					firstStepComplete = true;
					timer = 0;
				}
				else
				{
					animating = false;
					BroadcastMessage ("SetClickable", true);
				}
			}
			
			timer += Time.deltaTime / animationTime;
		}

		else if (popUp && autoClose)
		{
			// Counts down only after opening ends; closeTimer is reset to waitTime on every
			// enable.
			closeTimer -= Time.deltaTime;
			if (closeTimer <= 0)
				transform.Find ("bt_game_ok").BroadcastMessage ("OnMouseDown");
		}
	}

	void SetClickable ()
	{
		
	}
}
