/*
 * Enabling this view makes its name the shared Ctrl model. While the model matches, it spins about
 * Y at 50 degrees per second; otherwise it deactivates itself.
 */
using UnityEngine;

public class ChoiceView : MonoBehaviour
{
	public string name;

	// Use this for initialization
	void Start ()
	{
	}

	void Update ()
	{
		if (Singleton<Ctrl>.Instance.model == name) {
			Vector3 tempEulerAngle = transform.eulerAngles;
			tempEulerAngle.y += Time.deltaTime * 50;
			transform.eulerAngles = tempEulerAngle;
		} else {
			if (gameObject.activeSelf) {
				gameObject.SetActive (false);
			}
		}
	}

	void OnEnable ()
	{
		Singleton<Ctrl>.Instance.model = name;
	}
}
