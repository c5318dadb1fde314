/*
 * Singleton holding the logged-in player's session (id, hash, matricula, nome, chosen model) and
 * the login, choice and GUI cameras; LoginButton fills it after a successful login.
 */
using UnityEngine;

public class Ctrl : Singleton<Ctrl> {

	public int id;
	public string hash;
	public string matricula;
	public string nome;
	public bool connected = false;
	public Camera loginCam;
	public Camera choiceCam;
	public Camera guiCam;
	
	public string model = "masculino";

	public bool firstTry = true;
	
	/// <summary>
	/// If the singleton instance is already connected, the login camera is turned off and the
	/// choice and GUI cameras on; otherwise this object survives scene loads.
	/// </summary>
	void Awake(){
		if(Singleton<Ctrl>.Instance.connected){
			loginCam.enabled = false;
			choiceCam.enabled = true;
			choiceCam.GetComponent<Camera>().enabled = true;
			guiCam.enabled = true;
			guiCam.GetComponent<Camera>().enabled = true;
		}else{
			DontDestroyOnLoad(this);
		}
	}
	
	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update () {
	}

	/// <summary>
	/// Finds the center point.
	/// </summary>
	/// <returns>The center point.</returns>
	/// <param name="gos">Gameobjects vector.</param>
    public Vector3 FindCenterPoint(GameObject[] gos)
	{
	
		// Returns the centre of the box enclosing each object's renderer centre, with objects
		// lacking a renderer counted as the origin; for example, centres (0,0,0) and (4,2,0) give
		// (2,1,0).
		if (gos.Length == 0)
			return Vector3.zero;		
		if (gos.Length == 1)
			return (gos[0].renderer)?gos[0].renderer.bounds.center:Vector3.zero;
	
		var bounds = new Bounds((gos[0].renderer)?gos[0].renderer.bounds.center:Vector3.zero, Vector3.zero);
		for (var i = 1; i < gos.Length; i++) {			
			bounds.Encapsulate((gos[i].renderer)?gos[i].renderer.bounds.center:Vector3.zero);
		}
		return bounds.center;
	}
}
