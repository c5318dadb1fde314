/*
 * Fills a row of letter slots, one child per answer character, from a physical keyboard or the
 * player's on-screen keyboard, and keeps the typed answer in _inputText. letters holds the answer
 * layout: its space slots stay hidden, are filled automatically while typing, and go together with
 * the letter before them when deleting. A cursor follows the next free slot and blinks on a
 * repeating invoke, and Return either warns, dismisses, advances or submits.
 */
using UnityEngine;

public class InputController : MonoBehaviour
{
	private const float intermittenceTime = 0.3f;
	
	public char[] letters
	{
		get
		{
			return _letters;
		}
		set
		{
			_letters = value;
		}
	}

	private char[] _letters;

	public string inputText
	{
		get
		{
			return _inputText;
		}
		set
		{
			_inputText = value;
		}
	}
	
	private string _inputText = string.Empty;

	public SpriteRenderer cursor;
	private bool cursorBlink;
	public GameObject emptyFeedback;

	void Awake ()
	{
		// Start with an empty layout so Init can read letters.Length before an answer is assigned.
		letters = new char[0];
		Init ();
	}

	public void Init ()
	{
		if (Singleton<Player>.Instance.keyboard != null)
			Singleton<Player>.Instance.keyboard.text = string.Empty;
		
		// The last child is never touched by this loop; in each other child, the first child holds
		// that slot's TextMesh.
		for (int i = 0; i < transform.childCount - 1; i ++)
		{
			transform.GetChild (i).GetChild (0).GetComponent<TextMesh> ().text = string.Empty;
			// Slots past the end of the answer, or whose letter is a space, are hidden.
			transform.GetChild (i).gameObject.SetActive (i < letters.Length ? letters [i] != " "[0] : false);
		}
		
		UpdateCursorPosition ();

		// Cancel first so that calling Init again, as Clear does, doesn't stack a second repeating
		// blink.
		CancelInvoke ("BlinkCursor");
		InvokeRepeating ("BlinkCursor", 0, intermittenceTime);
	}
	
	void Update ()
	{
		switch (Application.platform)
		{
		// Mobile (on-screen keyboard)
		case RuntimePlatform.IPhonePlayer:
		case RuntimePlatform.Android:
			if (Singleton<Player>.Instance.keyboard.text != inputText)
				setInput (Singleton<Player>.Instance.keyboard.text);
		break;

		// Other platforms (physical keyboard)
		default:
			// Panel broadcasts PopUpOver while a pop-up is open, so typed keys are ignored then;
			// the mobile branch doesn't check this flag.
			if (!popUpOver)
			{
				if (Input.anyKeyDown)
				{
					string letter = Input.inputString.ToUpper ();
					// Only a single accepted character matches; if inputString holds several
					// characters typed in one frame, nothing is inserted.
					switch (letter)
					{
					case "A": case "Á": case "Â": case "Ã":
					case "B":
					case "C": case "Ç":
					case "D":
					case "E": case "É": case "Ê":
					case "F":
					case "G":
					case "H":
					case "I": case "Í":
					case "J":
					case "K":
					case "L":
					case "M":
					case "N":
					case "O": case "Ó":
					case "P":
					case "Q":
					case "R":
					case "S":
					case "T":
					case "U": case "Ú":
					case "V":
					case "W":
					case "X":
					case "Y":
					case "Z":
					case "0":
					case "1":
					case "2":
					case "3":
					case "4":
					case "5":
					case "6":
					case "7":
					case "8":
					case "9":
						SoundManager.Instance.Play ("KeyClick");
						InsertInput (letter);
					break;
					}
					
					if (Input.GetKeyDown (KeyCode.Backspace) || Input.GetKeyDown (KeyCode.Delete))
					{
						SoundManager.Instance.Play ("KeyClick");
						DeleteInput ();
					}

					if (Input.GetKeyDown (KeyCode.Return))
					{
						SoundManager.Instance.Play ("KeyClick");
						// Order matters: an empty answer always shows the warning, a shown warning
						// is dismissed before anything else, and only then does Return advance
						// past a shown result or submit the answer.
						if (_inputText == string.Empty)
							emptyFeedback.SetActive (true);
						
						else if (emptyFeedback.activeSelf)
						{
							Application.ExternalEval ("console.log('empty');");
							emptyFeedback.SetActive (false);
						}

						else if (Singleton<Player>.Instance.positiveFeedback.activeSelf || Singleton<Player>.Instance.negativeFeedback.activeSelf)
						{
							Application.ExternalEval ("console.log('positive or negative');");
							Singleton<Player>.Instance.positiveFeedback.SetActive (false);
							Singleton<Player>.Instance.negativeFeedback.SetActive (false);
							
							Singleton<Player>.Instance.GoToNextQuestion ();
						}

						
						else
						{
							Application.ExternalEval ("console.log('enter else');");
							Singleton<Player>.Instance.Answer ();
						}

						Application.ExternalEval ("console.log('enter');");
					}
				}
			}
		break;
		}
	}

	void PopUpOver (bool popUpOver)
	{
		this.popUpOver = popUpOver;
	}

	bool popUpOver;
	
	void setInput (string keyboardText)
	{
		for (int i = 0; i < letters.Length; i++)
			transform.GetChild (i).GetChild (0).GetComponent<TextMesh> ().text = (i < keyboardText.Length ? keyboardText.Substring (i, 1).ToUpper () : string.Empty);
		
		// Text longer than the answer is cut to letters.Length and upper-cased, so five slots and
		// "cranio" give "CRANI"; unlike InsertInput, spaces are not skipped here.
		_inputText = keyboardText.Substring (0, Mathf.Min (keyboardText.Length, letters.Length)).ToUpper ();
		UpdateCursorPosition ();
		// Writing the trimmed text back keeps the keyboard equal to _inputText, so Update's next
		// comparison finds no change.
		Singleton<Player>.Instance.keyboard.text = _inputText;
	}
	
	void InsertInput (string inputChar)
	{
		if (_inputText.Length < letters.Length)
		{
			_inputText += inputChar;
			transform.GetChild (_inputText.Length - 1).GetChild (0).GetComponent<TextMesh> ().text = _inputText.Substring (_inputText.Length - 1);
			UpdateCursorPosition ();

			// Auto-fills a space slot right after a letter; with letters "AB C", typing A then B
			// leaves "AB " and the cursor on the C slot.
			if (_inputText.Length < letters.Length && letters [_inputText.Length] == " "[0])
				InsertInput (" ");
		}
	}
	
	void DeleteInput ()
	{
		if (_inputText.Length > 0)
		{
			transform.GetChild (_inputText.Length - 1).GetChild (0).GetComponent<TextMesh> ().text = string.Empty;
			_inputText = _inputText.Substring (0, _inputText.Length - 1);
		}

		UpdateCursorPosition ();

		// If the slot just vacated was a space, delete again so one key press also removes the
		// letter before it; from "AB " this leaves "A".
		if (letters [_inputText.Length] == " "[0])
			DeleteInput ();
	}
	
	public void Clear ()
	{
		_inputText = string.Empty;
		Init ();
	}

	void UpdateCursorPosition ()
	{
		// Blinking is allowed only while a free slot remains, so a full answer hides the cursor
		// for good.
		cursor.enabled = cursorBlink = _inputText.Length < letters.Length;
		
		// The child at index _inputText.Length is the next free slot; the cursor sits slightly
		// above it.
		Vector3 pos = transform.GetChild (_inputText.Length).localPosition;
		pos.y += 0.15f;
		cursor.transform.localPosition = pos;
	}

	void BlinkCursor ()
	{
		// Toggles visibility on each tick while blinking is allowed and forces it off otherwise.
		cursor.enabled = !cursor.enabled && cursorBlink;
	}
}
