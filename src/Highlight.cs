using UnityEngine;

public class Highlight : MonoBehaviour
{
	public enum States {
		Default,
		Focused,
		Unfocused
	}

	private const float AnimationTime = 0.5f;
	private const float BodyAlpha = 0f;

	private States actualState;
	private States _state;

	private Color baseColor;
	private Color originColor;
	private Color targetColor;
	private Color _focusColor = new Color (1.0f, 0.5f, 0.5f, 1);
	private Color _unfocusColor = new Color (0.65f, 0.65f, 0.65f, 1);

	private Material material;
	private float lerpTimer;

	public Highlight link;

	private MeshRenderer meshRenderer;

	/// <summary>
	/// Gets or sets the color of the focus.
	/// </summary>
	/// <value>The color of the focus.</value>
	public Color focusColor {
		get { return _focusColor; }
		set { _focusColor = baseColor * value; }
	}

	public Color unfocusColor {
		get { return _unfocusColor; }
		set { _unfocusColor = baseColor * value; }
	}

	public States state {
		get { return _state; }
		set { _state = value; lerpTimer = 0; }
	}

	/// <summary>
	/// Gets or sets the color of the material.
	/// </summary>
	/// <value>The color of the material.</value>
	public Color materialColor {
		set {
			for (int count = renderer.materials.Length, i = 0; i < count; i++) {
				renderer.materials [i].color = value;
			}
		}
	}

	// Use this for initialization
	void Start ()
	{
		if (renderer != null) {
			material = renderer.material;
			originColor = targetColor = baseColor = material.color;
		}

		meshRenderer = gameObject.GetComponent<MeshRenderer>();
	}

	void Update ()
	{
		if (renderer != null) {
			if (actualState != state || actualState == States.Focused) {
				materialColor = Color.Lerp (originColor, targetColor, lerpTimer);
			} else {
				materialColor = GetColor (state);
			}

			if (lerpTimer > 1) {
				actualState = state;

				if (actualState == States.Focused && actualState == state || gameObject.CompareTag("selected")) {
					lerpTimer = 0;

					if (targetColor.r == baseColor.r && targetColor.g == baseColor.g && targetColor.b == baseColor.b) {
						originColor = baseColor;
						targetColor = GetColor(States.Focused);
					} else {
						originColor = GetColor(States.Focused);
						targetColor = baseColor;
					}
				}
			} else {
				lerpTimer += Time.deltaTime / AnimationTime;
			}
		}
	}

	/// <summary>
	/// Gets the color.
	/// </summary>
	/// <returns>The color.</returns>
	/// <param name="state">State.</param>
	Color GetColor (States state)
	{
		switch (state) {
		case States.Default:
			return baseColor;
		case States.Focused:
			return _focusColor;
		case States.Unfocused:
			return _unfocusColor;
		default:
			return new Color (1, 1, 1, 1);
		}
	}

	/// <summary>
	/// Focus the specified color.
	/// </summary>
	/// <param name="color">Color.</param>
	void Focus (Color color)
	{
		focusColor = color;
		state = States.Focused;
		targetColor = color;
		gameObject.tag = "selected";

		//if theres a link sent forth the info received
		if (link)
			link.BroadcastMessage ("Focus", color);
	}

	/// <summary>
	/// Origin this instance.
	/// </summary>
	void Origin ()
	{
		//reset material in galc and subgalc
		_focusColor = baseColor;
		state = States.Default;
		targetColor = GetColor(States.Default);
		gameObject.tag = "Untagged";

		//send focus back to default
		if (link)
			link.BroadcastMessage ("Origin");

		Debug.Log ("Origin: " + gameObject.name);
	}


	/// <summary>
	/// Applies the alpha.
	/// </summary>
	void ApplyAlpha ()
	{
		baseColor.a = 0;
		targetColor.a = 0;

		if (meshRenderer != null) {
			meshRenderer.enabled = false;
		}


	}

	/// <summary>
	/// Removes the alpha.
	/// </summary>
	void RemoveAlpha ()
	{
		baseColor.a = 1;
		targetColor.a = 1;

		if (meshRenderer != null) {
			meshRenderer.enabled = true;
		}
	}
}
