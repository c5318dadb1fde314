/*
 * The game's flow: new game, continue, answer, next question, skip, win, lose, end and save. Lives
 * (vidas) and skips (pulos) start at the scene's values; the saved game lives on the game server.
 */
using UnityEngine;
using System.Collections;
using Database;

public class Player : Singleton<Player>
{
	public AudioSource click;
	public TouchScreenKeyboard keyboard;
	public GameObject positiveFeedback;
	public GameObject negativeFeedback;
	public GameObject winPanel;
	public GameObject losePanel;
	public GameObject view3D;
	public GameObject selectedObject;
	public TextMesh playerData;
	public string saveHost;
	public int vidas;
	public int pulos;
	// true while the player has no saved game
	public bool _firstTime = true;

	private int startVidas;
	private int startPulos;
	private SavedGame save;

	void Awake ()
	{
		startVidas = vidas;
		startPulos = pulos;
		switch (Application.platform)
		{
		case RuntimePlatform.IPhonePlayer:
		case RuntimePlatform.Android:
			keyboard = TouchScreenKeyboard.Open (string.Empty);
			break;
		}
	}

	void Start ()
	{
		// only the game scene holds the player data and the saved game
		if (playerData == null)
			return;
		UpdateData ();
		if (Singleton<Ctrl>.Instance.connected)
			StartCoroutine (LoadGame ());
	}

	IEnumerator LoadGame ()
	{
		WWW www = SavedGame.Load (saveHost, Singleton<Ctrl>.Instance.id, Singleton<Ctrl>.Instance.hash);
		yield return www;
		if (www.error != null)
			Debug.Log (www.error);
		else
		{
			save = SavedGame.Parse (www.text);
			_firstTime = save == null;
		}
	}

	public void NewGame ()
	{
		Begin (startVidas, startPulos, new string[0]);
	}

	// without a saved game, a new one
	public void ContinueGame ()
	{
		if (save == null)
			NewGame ();
		else
			Begin (save.vidas, save.pulos, save.respostas);
	}

	// the areas reloaded, the answered ones taken out, then the first question
	void Begin (int vidas, int pulos, string[] respostas)
	{
		Singleton<Question>.Instance.Clear ();
		this.vidas = vidas;
		this.pulos = pulos;
		UpdateData ();
		Object3DController.Instance.RemoveQuestions (respostas);
		Singleton<Question>.Instance.Init ();
	}

	public void Answer ()
	{
		InputController input = Singleton<Question>.Instance.inputController;
		if (input.inputText == string.Empty)
			input.emptyFeedback.SetActive (true);
		else if (Singleton<Question>.Instance.Answer ())
			positiveFeedback.SetActive (true);
		else
		{
			vidas--;
			UpdateData ();
			negativeFeedback.SetActive (true);
		}
	}

	public void GoToNextQuestion ()
	{
		Singleton<Question>.Instance.NextQuestion ();
	}

	public void Pular ()
	{
		pulos--;
		UpdateData ();
		GoToNextQuestion ();
	}

	public void SaveGame ()
	{
		save = new SavedGame (vidas, pulos, Singleton<Question>.Instance.choosedObjects.ConvertAll (o => o.id.ToString ()).ToArray ());
		StartCoroutine (Send (save.Write (saveHost, Singleton<Ctrl>.Instance.id, Singleton<Ctrl>.Instance.hash)));
		_firstTime = false;
	}

	IEnumerator Send (WWW www)
	{
		yield return www;
		if (www.error != null)
			Debug.Log (www.error);
	}

	public void Win ()
	{
		winPanel.SetActive (true);
	}

	// the lives ran out
	public void _Miss (string id)
	{
		losePanel.SetActive (true);
	}

	public void EndGame ()
	{
		Singleton<Question>.Instance.Clear ();
	}

	void UpdateData ()
	{
		playerData.text = Singleton<Ctrl>.Instance.nome + "  VIDAS: " + vidas + "  PULOS: " + pulos;
	}
}
