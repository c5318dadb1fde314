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
	private WWW temp2;
	private string key = "ENCRYPTION_KEY";

	void Awake(){

	}

	void Start () {
	
	}

	void OnMouseDown(){

		if(login.value.Length > 0 && password.value.Length > 0 ){

			StartCoroutine(connect());
			
		}
	}

	IEnumerator connect()
	{

		if(temp2 != null) temp2.Dispose();
		login.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		password.gameObject.GetComponent<SpriteRenderer>().enabled = true;
		Debug.Log("login...");
		string url = loginHost + "?matricula=" + login.value + "&senhacrypt=" + Encrypt64.Encrypt(password.value, key);
		Debug.Log(loginHost);
		
		temp2 = new WWW(url);


		waitPanel.SetActive(true);
		waitPanel.GetComponent<loadingPanel>().wait = temp2;
		yield return temp2;

		StartCoroutine(action(temp2));
		
		
	}

	IEnumerator action(WWW temp2){
		
		Debug.Log("login...3");
		if(temp2.isDone){
			
			if (temp2.error == null)
			{
				Debug.Log("resposta");
				XmlDocument xmldoc2 = new XmlDocument();
				xmldoc2.XmlResolver = null;
				xmldoc2.LoadXml(temp2.text);
				Debug.Log(temp2.text);
								
				waitPanel.SetActive(false);
				if(int.Parse(xmldoc2.GetElementsByTagName("id_player").Item(0).InnerText) == 0){
					errorPanel.SetActive(true);
					yield return new WaitForSeconds(3);
				}else{
					Ctrl.Instance.id = int.Parse(xmldoc2.GetElementsByTagName("id_player").Item(0).InnerText);
					Ctrl.Instance.matricula = login.value;
					Ctrl.Instance.hash = xmldoc2.GetElementsByTagName("hash").Item(0).InnerText;
					Ctrl.Instance.nome = xmldoc2.GetElementsByTagName("perfil").Item(0).InnerText;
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
				Debug.Log(temp2.error);
			}
		}
		login.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		password.gameObject.GetComponent<SpriteRenderer>().enabled = false;
	}
}
