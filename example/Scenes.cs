// The game's scenes in build order, with only the objects the scripts look up, hold or get
// clicked, wired as their fields say; the art is blank placeholders.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Length of the longest part name seen by Part. Game resets it before its parts are made, and
	/// it then sets how many letter slots the answer row gets.
	/// </summary>
	static int longest;

	/// <summary>
	/// Registration order is the build order. Each build runs anew on every load of its scene.
	/// </summary>
	public static void Add (string server)
	{
		Engine.AddScene ("intro", Intro);
		Engine.AddScene ("login", () => Login (server + "/login"));
		Engine.AddScene ("game", () => Game (server + "/save"));
		Engine.AddScene ("viewer", Viewer);
	}

	static void Intro ()
	{
		Make ("Intro", null, 0, 0).AddComponent<Intro> ();
		Button<SkipButton> ("SkipButton", null, 4, -3);
		MakePlayer ();
	}

	static void Login (string loginHost)
	{
		// Only the login camera is enabled and tagged MainCamera. The choice and GUI cameras start
		// disabled.
		Camera loginCam = MakeCamera ("LoginCam", true);
		Camera choiceCam = MakeCamera ("ChoiceCam", false);
		Camera guiCam = MakeCamera ("GUICam", false);
		Ctrl ctrl = Make ("Ctrl", null, 0, 0).AddComponent<Ctrl> ();
		ctrl.loginCam = loginCam;
		ctrl.choiceCam = choiceCam;
		ctrl.guiCam = guiCam;

		// This shares its name with the error panel's close button, so the close button is reached
		// as error/bt_game_ok.
		LoginButton login = Button<LoginButton> ("bt_game_ok", null, 0, -2);
		login.login = Field ("login", 1, false);
		// The login field sits above the password field, and only the password field is flagged as
		// a password.
		login.password = Field ("password", 0, true);
		login.loginHost = loginHost;
		login.loginCam = loginCam;
		login.choiceCam = choiceCam;
		login.guiCam = guiCam;
		GUICam gui = loginCam.gameObject.AddComponent<GUICam> ();
		gui.loginCam = loginCam;
		gui.loginButton = login.gameObject;
		gui.defFontSize = 12;

		Transform ui = Make ("UI", null, 0, 0).transform;
		// The Panel component goes on before the close button is made, so Button<T> finds it on
		// the parent and sets ignorePopUp.
		login.errorPanel = Panel ("error", ui, true);
		login.errorPanel.GetComponent<Panel> ().autoClose = true;
		Button<ClosePanelButton> ("bt_game_ok", login.errorPanel.transform, 0, -1);
		login.timeoutPanel = Panel ("timeout", ui, true);
		Button<ClosePanelButton> ("bt_timeout_ok", login.timeoutPanel.transform, 0, -1);
		// The wait panel is a plain sprite, not a Panel. It is hidden from the start and tied to
		// the timeout panel through loadingPanel.
		login.waitPanel = Sprite ("wait", ui, 0, 0, 200, 100);
		login.waitPanel.AddComponent<loadingPanel> ().timeoutPanel = login.timeoutPanel;
		login.waitPanel.AddComponent<AnmaPanel> ();
		login.waitPanel.SetActive (false);

		// Both figures sit at the same spot and only masculino starts shown. The choice button
		// holds both, with value "feminino".
		GameObject masculino = Sprite ("masculino", null, -2, 0, 200, 400);
		masculino.AddComponent<ChoiceView> ().name = "masculino";
		GameObject feminino = Sprite ("feminino", null, -2, 0, 200, 400);
		feminino.AddComponent<ChoiceView> ().name = "feminino";
		feminino.SetActive (false);
		ChoiceButton choice = Button<ChoiceButton> ("bt_choice", null, 2, 0);
		choice.value = "feminino";
		choice.target = new GameObject[] { masculino, feminino };
		ChoiceLabel label = Make ("ChoiceLabel", null, 2, 1).AddComponent<ChoiceLabel> ();
		label.comp = label.gameObject.AddComponent<GUIText> ();
		Button<StartButton> ("bt_start", null, 2, -1);
		Button<TurnOFFButton> ("bt_turnoff", null, 2, -2);
		MakePlayer ();
	}

	static void Game (string saveHost)
	{
		Camera main = MakeCamera ("Main Camera", true);
		main.orthographicSize = 3.6f;
		main.gameObject.AddComponent<CameraAspect> ();
		main.gameObject.AddComponent<PinchZoom> ();
		StateMachineFake states = main.gameObject.AddComponent<StateMachineFake> ();

		Player player = MakePlayer ();
		// Player.Awake copies vidas and pulos as the values for a new game, so they must be set
		// before the scene is woken.
		player.vidas = 3;
		player.pulos = 3;
		player.saveHost = saveHost;
		Question question = Make ("Question", null, 0, 0).AddComponent<Question> ();

		// 3DView: the model (skin regions holding their sub-regions, and the bones), then the
		// fixed points
		GameObject view = Make ("3DView", null, 0, 0);
		view.AddComponent<Movement3D> ();
		view.AddComponent<BoxCollider2D> ().size = new Vector2 (4, 6);
		Transform model = Make ("model", view.transform, 0, 0).transform;
		Transform skin = Make ("pele", model, 0, 0).transform;
		Transform bones = Make ("esqueleto", model, 0, 0).transform;
		// These fixed points hang under 3DView itself, beside the model rather than inside it.
		foreach (string point in new string[] { "MAO", "PE", "MEMBRO SUPERIOR", "MEMBRO INFERIOR", "ABDOMINAL", "TORACICA", "PUBICA", "PELVICA", "DORSO", "CERVICAL", "CEFALICA" })
			Make (point, view.transform, 0, 0);
		longest = 0;
		// Each area becomes a region under pele, its sub-areas go under that region, and its bones
		// go under esqueleto. Every one of them passes through Part, which raises longest.
		foreach (ProjectObject area in Singleton<AreaImport>.Instance.LoadAreas ()) {
			Transform region = Part (area, skin);
			foreach (ProjectObject sub in area.subAreas)
				Part (sub, region);
			foreach (ProjectObject bone in area.ossos)
				Part (bone, bones);
		}
		player.view3D = view;

		Transform ui = Make ("UI", null, 0, 0).transform;
		GameObject welcome = Panel ("welcome", ui, false);
		// This panel is not a pop-up, but it opens at the start.
		welcome.GetComponent<Panel> ().startsEnabled = true;
		WelcomeButton welcomeButton = Button<WelcomeButton> ("bt_welcome", welcome.transform, 0, -1);
		GameObject menu = Make ("menu", ui, -4, 0);
		GameObject data = Make ("playerdata", ui, -4, 3);
		// Player.Start returns early without this TextMesh, which is why only this scene shows
		// player data or loads a saved game.
		player.playerData = data.AddComponent<TextMesh> ();
		welcomeButton.menu = menu;
		welcomeButton.view3D = view;
		welcomeButton.playerdata = data;

		// the answer row: a slot for each letter of the longest answer, the cursor last
		InputController input = Make ("input", ui, -3, -3).AddComponent<InputController> ();
		// One slot goes to each letter of the longest name, 0.3 apart. For longest 8, slot0 to
		// slot7 sit at x 0 to 2.1, and each has a child "letter" TextMesh.
		for (int i = 0; i < longest; i++)
			Make ("letter", Button<InputKeyboardButton> ("slot" + i, input.transform, i * 0.3f, 0).transform, 0, 0).AddComponent<TextMesh> ();
		input.cursor = Sprite ("cursor", input.transform, 0, 0, 20, 4).GetComponent<SpriteRenderer> ();
		question.inputController = input;
		// The button maker is passed as a method group, so each pop-up gets its own kind of ok
		// button, such as "bt_empty_ok".
		input.emptyFeedback = PopUp ("empty", ui, Button<ClosePanelButton>);
		player.positiveFeedback = PopUp ("positive", ui, Button<NextQuestionButton>);
		player.negativeFeedback = PopUp ("negative", ui, Button<NextQuestionButton>);
		player.winPanel = PopUp ("won", ui, Button<EndGameButton>);
		player.losePanel = PopUp ("lost", ui, Button<EndGameButton>);

		// Each confirmation has its ok button at (0, -1) and a ClosePanelButton cancel at (1, -1),
		// such as bt_newgame_ok and bt_newgame_cancel.
		Button<NewgameButton> ("bt_newgame", menu.transform, 0, 2).newgameConfirmationPanel = Confirmation ("newgame", ui, Button<NewgameConfirmationButton>);
		Button<ContinueButton> ("bt_continue", menu.transform, 0, 1.5f).continueConfirmationPanel = Confirmation ("continue", ui, Button<ContinueConfirmationButton>);
		Button<HelpButton> ("bt_help", menu.transform, 0, 1).welcomePanel = welcome;
		Button<QuitButton> ("bt_quit", menu.transform, 0, 0.5f).quitConfirmationPanel = Confirmation ("quit", ui, Button<QuitConfirmationButton>);
		PularButton pular = Button<PularButton> ("bt_pular", menu.transform, 0, 0);
		pular.pularConfirmationPanel = Confirmation ("pular", ui, Button<PularConformationButton>);
		pular.puloFeedback = PopUp ("no_pulos", ui, Button<ClosePanelButton>);
		Button<ConfirmButton> ("bt_confirm", menu.transform, 0, -0.5f);
		AudioButton audio = Button<AudioButton> ("bt_audio", menu.transform, 0, -1);
		audio.soundOn = MakeSprite ("sound_on", 64, 64);
		audio.soundOff = MakeSprite ("sound_off", 64, 64);
		// The audio button gets the Player's click source itself, not a copy of it.
		audio.audio = player.click;

		states.playerData = data;
		states.ranking = Sprite ("ranking", null, 4, 0, 200, 300);
		states.game = Sprite ("game", null, 0, 0, 600, 600);
		Button<ChangeState> ("change_state", null, 4, 3).state = StateMachineFake.States.Game;
		states.changeState2 = Button<ChangeState2> ("change_state2", null, 4, 2.5f);
		// These are hidden only after wiring. Since LoadScene wakes only behaviours active in the
		// hierarchy, the scripts under them are not woken at load.
		foreach (GameObject hidden in new GameObject[] { view, menu, data, states.ranking, states.game })
			hidden.SetActive (false);
	}

	static void Viewer ()
	{
		MakeCamera ("Main Camera", true);
		GuiScreen screen = Make ("GuiScreen", null, 0, 0).AddComponent<GuiScreen> ();
		screen.object3D = Make ("object3D", null, 0, 0);
		screen.object3D.AddComponent<MeshRenderer> ();
		screen.moldura = Texture ("moldura", 1280, 720);
		screen.cameraButtonOff = Texture ("camera_off", 298, 46);
		screen.cameraButtonOn = Texture ("camera_on", 298, 46);
		screen.helpButton = Texture ("help", 72, 64);
		screen.quitButton = Texture ("quit", 72, 64);
		screen.helpScreen = Texture ("help_screen", 1280, 720);
		screen.quitScreen = Texture ("quit_screen", 1280, 720);
		// These are unstyled GUIStyles.
		screen.off = new GUIStyle ();
		screen.on = new GUIStyle ();
	}

	static GameObject Make (string name, Transform parent, float x, float y)
	{
		GameObject go = new GameObject (name);
		// A null parent leaves the object at the root.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static Texture2D Texture (string name, int width, int height)
	{
		Texture2D texture = new Texture2D (width, height);
		texture.name = name;
		return texture;
	}

	static Sprite MakeSprite (string name, int width, int height)
	{
		// The sprite covers the whole texture and is pivoted at its centre.
		return UnityEngine.Sprite.Create (Texture (name, width, height), new Rect (0, 0, width, height), new Vector2 (0.5f, 0.5f));
	}

	static GameObject Sprite (string name, Transform parent, float x, float y, int width, int height)
	{
		GameObject go = Make (name, parent, x, y);
		go.AddComponent<SpriteRenderer> ().sprite = MakeSprite (name, width, height);
		return go;
	}

	static T Button<T> (string name, Transform parent, float x, float y) where T : MonoBehaviour
	{
		// Every button is a 100x40 sprite with a 1 by 0.4 collider, so clicks land on it.
		GameObject go = Sprite (name, parent, x, y, 100, 40);
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (1, 0.4f);
		T button = go.AddComponent<T> ();
		if (button is Button)
			(button as Button).ignorePopUp = parent != null && parent.GetComponent<Panel> () != null;
		return button;
	}

	// a panel that opens animated; a pop-up tells its siblings while it is open
	static GameObject Panel (string name, Transform parent, bool popUp)
	{
		GameObject go = Sprite (name, parent, 0, 0, 400, 300);
		go.AddComponent<Panel> ().popUp = popUp;
		return go;
	}

	static GameObject PopUp<T> (string name, Transform parent, System.Func<string, Transform, float, float, T> button)
	{
		GameObject panel = Panel (name, parent, true);
		// The ok button is named after its panel, so "won" gives bt_won_ok one unit below the
		// centre.
		button ("bt_" + name + "_ok", panel.transform, 0, -1);
		return panel;
	}

	static GameObject Confirmation<T> (string name, Transform parent, System.Func<string, Transform, float, float, T> button)
	{
		GameObject panel = PopUp (name, parent, button);
		Button<ClosePanelButton> ("bt_" + name + "_cancel", panel.transform, 1, -1);
		return panel;
	}

	static Camera MakeCamera (string name, bool main)
	{
		GameObject go = Make (name, null, 0, 0);
		// The camera sits 10 units in front of the scene's z = 0 plane.
		go.transform.position = new Vector3 (0, 0, -10);
		if (main)
			go.tag = "MainCamera";
		Camera camera = go.AddComponent<Camera> ();
		// Only the main camera starts enabled. Camera.main finds only an enabled camera that is
		// tagged.
		camera.enabled = main;
		return camera;
	}

	static Player MakePlayer ()
	{
		Player player = Make ("Player", null, 0, 0).AddComponent<Player> ();
		player.click = player.gameObject.AddComponent<AudioSource> ();
		// This is null when Resources holds no click sound. AudioSource.Play then stays silent.
		player.click.clip = Resources.Load ("Sounds/click") as AudioClip;
		return player;
	}

	// an empty part of the model, named as AreaImport finds it
	static Transform Part (ProjectObject part, Transform parent)
	{
		// Slots are counted from the part's name, while the object is named from reference3d. A
		// part named "FEMUR" makes room for 5 letters.
		longest = System.Math.Max (longest, part.name.Length);
		GameObject go = Make (part.reference3d, parent, 0, 0);
		go.AddComponent<MeshRenderer> ();
		go.AddComponent<Highlight> ();
		return go.transform;
	}

	// a login field: GUICam draws a text field over it while its sprite is off
	static loginInput Field (string name, float y, bool password)
	{
		GameObject go = Sprite (name, null, -1, y, 300, 50);
		go.tag = "input";
		// The sprite is switched off but the collider stays, so the field can still be clicked.
		go.GetComponent<SpriteRenderer> ().enabled = false;
		go.AddComponent<BoxCollider2D> ().size = new Vector2 (3, 0.5f);
		loginInput field = go.AddComponent<loginInput> ();
		field.value = string.Empty;
		field.password = password;
		return field;
	}
}
