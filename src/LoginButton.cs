/*
 * Logs in by sending the matricula and an Encrypt64-encoded password to loginHost as query
 * parameters, with a wait panel shown during the request. The XML reply is then parsed: an
 * id_player of 0 shows the error panel. Any other id stores id, hash and perfil in Ctrl, marks it
 * connected, and swaps the login camera for the choice and GUI cameras. A request error shows the
 * timeout panel.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using PrineRex.Code.Utility;

public class LoginButton : MonoBehaviour {

	public loginInput login;
	public loginInput password;
	public GameObject waitPanel;
	public GameObject errorPanel;
	public GameObject timeoutPanel;
	public string loginHost;
	public string passwordHost;
	public Camera loginCam;
	public Camera choiceCam;
	public Camera guiCam;
	private WWW request;
	private string key = "ENCRYPTION_KEY";

	void Awake(){

	}

	void Start () {
	
	}

	void OnMouseDown(){

		// A login starts only when both fields hold text.
		if(login.value.Length > 0 && password.value.Length > 0 ){

			StartCoroutine(connect());
			
		}
	}

	IEnumerator connect()
	{

		// Any earlier request is disposed before a new one replaces it.
		if(request != null) request.Dispose();
		login.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		password.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		Debug.Log("login...");
		string url = loginHost + "?matricula=" + login.value + "&senhacrypt=" + Encrypt64.Encrypt(password.value, key);
		Debug.Log(loginHost);
		
		request = new WWW(url);


		waitPanel.SetActive(true);
		// The wait panel's loadingPanel is handed the request object.
		waitPanel.GetComponent<loadingPanel>().wait = request;
		// Yielding the WWW suspends the coroutine until the download ends.
		yield return request;

		StartCoroutine(action(request));
		
		
	}

	IEnumerator action(WWW request){
		
		Debug.Log("login...3");
		if(request.isDone){
			
			if (request.error == null)
			{
				Debug.Log("resposta");
				XmlDocument xmldoc = new XmlDocument();
				// With no resolver, the XML parser fetches no external resources.
				xmldoc.XmlResolver = null;
				xmldoc.LoadXml(request.text);
				Debug.Log(request.text);
								
				waitPanel.SetActive(false);
				// id_player, hash and perfil are each read from the first element with that tag;
				// int.Parse throws on non-numeric text.
				if(int.Parse(xmldoc.GetElementsByTagName("id_player").Item(0).InnerText) == 0){
					errorPanel.SetActive(true);
					// The error panel is not hidden here; the coroutine only waits 3 seconds
					// before hiding the field renderers.
					yield return new WaitForSeconds(3);
				}else{
					Ctrl.Instance.id = int.Parse(xmldoc.GetElementsByTagName("id_player").Item(0).InnerText);
					Ctrl.Instance.matricula = login.value;
					Ctrl.Instance.hash = xmldoc.GetElementsByTagName("hash").Item(0).InnerText;
					Ctrl.Instance.nome = xmldoc.GetElementsByTagName("perfil").Item(0).InnerText;
					Ctrl.Instance.loginCam.enabled = false;
					Ctrl.Instance.choiceCam.enabled = true;
					Ctrl.Instance.choiceCam.GetComponent<Camera>().enabled = true;
					Ctrl.Instance.guiCam.enabled = true;
					Ctrl.Instance.guiCam.GetComponent<Camera>().enabled = true;
					Ctrl.Instance.connected = true;
				}
				
			}
			else
			{
				waitPanel.SetActive(false);
				timeoutPanel.SetActive(true);
				Debug.Log(request.error);
			}
		}
		// Runs after success, rejection or error, hiding the field renderers that connect turned
		// on.
		login.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		password.gameObject.GetComponent<SpriteRenderer>().enabled = false;
	}
}
