/*
 * Holds a text value, password flag and length limit, with no behaviour.
 */
using UnityEngine;

public class loginInput : MonoBehaviour
{
	public string value;
	public bool password;
	public int maxLength = 20;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
}
