/*
 * Pairs a scene object name with its GameObject; setting either property updates the other, and
 * the name setter resolves through GameObject.Find.
 */
using UnityEngine;

public class Object3D
{

	public string name;
	private string _reference3d;
	private GameObject _object3d;

	public Object3D ()
	{
	}
	
	public string reference3d {
		get { return _reference3d; }
		set {
			_reference3d = value;
			_object3d = GameObject.Find(_reference3d);
		}
	}

	public GameObject object3d {
		get { return _object3d; }
		set { _object3d = value; _reference3d = _object3d.name; }
	}

}
