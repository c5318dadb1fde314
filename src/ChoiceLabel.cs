/*
 * Shows the controller's current model name, upper-cased, in a GUIText every frame.
 */
using UnityEngine;

public class ChoiceLabel : MonoBehaviour
{

	public GUIText comp;

	void Start ()
	{
	}

	void Update ()
	{
		comp.text = Singleton<Ctrl>.Instance.model.ToUpper();
	}
}
