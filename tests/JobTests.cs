/*
 * Plays the example game end to end, one test per job: each test builds a fresh Game, which resets
 * the engine and starts a new local game server, then sends the commands a player would give, such
 * as click, type, key, wait, scroll, drag, touch and pinch. Results are read back through Show,
 * the scene text from Engine.Describe, through Ctrl.Instance, Question.Instance and
 * Player.Instance, and through objects found by name. Waits in seconds give timed panels and
 * server replies time to finish before an assertion.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job, typed into the start as a player would.
public class JobTests
{
	[Fact]
	public void IntroPlaysTheOpeningThenLogin ()
	{
		Game game = new Game ("intro");
		Assert.Contains ("play: opening", game.output);
		game.Do ("wait 17");
		Assert.Equal (0, Application.loadedLevel);
		game.Do ("wait 0.6");
		Assert.Equal (1, Application.loadedLevel);
		new Game ("intro").Do ("click SkipButton");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LogInShowsTheChoiceScreen ()
	{
		string screen = Game.LoggedIn ().Show ();
		Assert.Contains ("camera ChoiceCam", screen);
		Assert.Contains ("camera GUICam", screen);
		Assert.DoesNotContain ("camera LoginCam", screen);
		Assert.Equal (1, Ctrl.Instance.id);
		Assert.Equal ("ANA SOUZA", Ctrl.Instance.nome);
		Assert.Equal (32, Ctrl.Instance.hash.Length);

		// on a phone, a touch on the login button
		Game game = new Game ("login", RuntimePlatform.Android).Do ("click login", "type 20231001", "click password", "type anatomia1");
		GUICam gui = Game.Find<GUICam> ("LoginCam");
		// The login button's position is projected to a screen point through the login camera, so
		// the touch follows the button wherever the layout puts it.
		Vector3 button = gui.camera.WorldToScreenPoint (gui.loginButton.transform.position);
		// The touch goes one pixel off that point on each axis, and the invariant culture writes
		// the coordinates with a dot whatever the machine's culture.
		game.Do (string.Format (CultureInfo.InvariantCulture, "touch {0} {1}", button.x + 1, button.y - 1)).Until (() => Ctrl.Instance.connected);
		Assert.True (Ctrl.Instance.connected);
	}

	[Fact]
	public void ChooseTheModelThenStart ()
	{
		// After one bt_choice click and a 0.2 s wait the model must read FEMININO and be turned
		// with the male sprite gone; bt_start then loads level 2.
		Game game = Game.LoggedIn ().Do ("click bt_choice", "wait 0.2");
		string screen = game.Show ();
		Assert.Contains ("text ChoiceLabel: FEMININO", screen);
		Assert.Contains ("turned feminino", screen);
		Assert.DoesNotContain ("sprite masculino", screen);
		game.Do ("click bt_start");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void WelcomeShowsTheMenuAndHelpShowsWelcome ()
	{
		Game game = Game.AtMenu ();
		string screen = game.Show ();
		Assert.Contains ("sprite bt_newgame", screen);
		Assert.Contains ("text playerdata: ANA SOUZA  VIDAS: 3  PULOS: 3", screen);
		Assert.DoesNotContain ("sprite welcome", screen);
		Assert.NotNull (GameObject.Find ("3DView"));
		Assert.Contains ("sprite welcome", game.Do ("click bt_help").Show ());
	}

	[Fact]
	public void NewGameAsksARegionAndConfirmsOverASave ()
	{
		Game game = Game.AtMenu ().Do ("click bt_newgame");
		string answer = Question.Instance.answer;
		Assert.Equal (Levels.Area, Question.Instance.level);
		Assert.Contains ("selected " + Question.Instance.choosedObject.reference3d, game.Show ());
		// One slot is expected per answer letter with spaces dropped, counted over slot0 to
		// slot29: an answer of two five-letter words needs 10 slots.
		Assert.Equal (answer.Replace (" ", "").Length, Enumerable.Range (0, 30).Count (i => GameObject.Find ("slot" + i) != null));

		// After a right answer and Return, bt_newgame must show the confirmation panel; confirming
		// it after 0.7 s restarts at Area with a single chosen object.
		game.AnswerRight ().Do ("key Return", "click bt_newgame");
		Assert.Contains ("sprite newgame", game.Show ());
		game.Do ("wait 0.7", "click bt_newgame_ok");
		Assert.Equal (Levels.Area, Question.Instance.level);
		Assert.Single (Question.Instance.choosedObjects);
	}

	/// <summary>
	/// Reads the letter in slot i from its first child's TextMesh; a missing slot makes Find give
	/// null and this throw.
	/// </summary>
	static string Slot (int i) { return GameObject.Find ("slot" + i).transform.GetChild (0).GetComponent<TextMesh> ().text; }

	[Fact]
	public void AnswerRightWrongAndEmpty ()
	{
		Game game = Game.AtMenu ().Do ("click bt_newgame", "click bt_confirm");
		Assert.Contains ("sprite empty", game.Show ());
		string answer = Question.Instance.answer;
		game.Do ("wait 0.7", "click bt_empty_ok", "type " + answer.Substring (0, 2), "key Backspace");
		// Two typed letters and one Backspace leave the first letter in slot 0 and slot 1 blank.
		Assert.Equal (answer.Substring (0, 1), Slot (0));
		Assert.Equal ("", Slot (1));

		// A second Backspace clears the row before the full answer; the wrong QQQ afterwards costs
		// one life, 3 down to 2.
		game.Do ("key Backspace").AnswerRight ();
		Assert.Contains ("sprite positive", game.Show ());
		game.Do ("key Return", "type QQQ", "click bt_confirm");
		Assert.Contains ("sprite negative", game.Show ());
		Assert.Equal (2, Player.Instance.vidas);
	}

	[Fact]
	public void NextQuestionGoesDownToTheBonesAndSavesUntilLost ()
	{
		Game game = Game.AtMenu ().Do ("click bt_newgame");
		ProjectObject region = Question.Instance.choosedObject;
		// Until repeats 0.1 s waits, 50 at most, until the server's save lists only that region's
		// id.
		game.AnswerRight ().Do ("key Return").Until (() => Game.Saved ().Contains ("<respostas>" + region.id + "</respostas>"));
		Assert.Equal (Levels.SubArea, Question.Instance.level);
		Assert.False (region.object3d.CompareTag ("selected"));
		Assert.Contains ("<respostas>" + region.id + "</respostas>", Game.Saved ());
		game.AnswerRight ().Do ("key Return");
		// At Osso the asked bone hangs under esqueleto and the region's mesh is hidden; one more
		// right answer goes back to Area.
		Assert.Equal (Levels.Osso, Question.Instance.level);
		Assert.Equal ("esqueleto", Question.Instance.choosedObject.object3d.transform.parent.name);
		Assert.False (region.object3d.GetComponent<MeshRenderer> ().enabled);
		game.AnswerRight ().Do ("key Return");
		Assert.Equal (Levels.Area, Question.Instance.level);

		// Three wrong answers spend all 3 lives, so the lost panel must show, and confirming it
		// empties the chosen objects.
		for (int i = 0; i < 3; i++)
			game.Do ("type QQQ", "key Return", "wait 0.7", "key Return");
		Assert.Contains ("sprite lost", game.Show ());
		game.Do ("wait 0.7", "click bt_lost_ok");
		Assert.Empty (Question.Instance.choosedObjects);
	}

	[Fact]
	public void SkipAsksFirstUntilNoneAreLeft ()
	{
		Game game = Game.AtMenu ().Do ("click bt_newgame");
		// Each of three skips must show the pular panel, lower PULOS to 2, 1 and then 0 and ask a
		// different object; a fourth only shows no_pulos.
		for (int pulos = 2; pulos >= 0; pulos--) {
			ProjectObject asked = Question.Instance.choosedObject;
			game.Do ("click bt_pular");
			Assert.Contains ("sprite pular", game.Show ());
			game.Do ("wait 0.7", "click bt_pular_ok");
			Assert.Equal (pulos, Player.Instance.pulos);
			Assert.NotEqual (asked, Question.Instance.choosedObject);
		}
		game.Do ("click bt_pular");
		Assert.Contains ("sprite no_pulos", game.Show ());
	}

	[Fact]
	public void ContinueResumesTheSavedGame ()
	{
		Game game = Game.LoggedIn ();
		// The save is written on the server before the menu, so Continue must load these 2 lives,
		// 1 skip and six answered ids.
		Game.Saved ("&vidas=2&pulos=1&respostas=17,13,14,45,39,40");
		Game.AtMenu (game).Do ("click bt_continue", "wait 0.7", "click bt_continue_ok");
		Assert.Contains ("VIDAS: 2  PULOS: 1", game.Show ());
		// The asked object must be none of the six, and Subset requires all six among the chosen
		// objects' ids.
		Assert.DoesNotContain (Question.Instance.choosedObject.id, new[] { 17, 13, 14, 45, 39, 40 });
		Assert.Subset (Question.Instance.choosedObjects.Select (o => o.id).ToHashSet (), new HashSet<int> { 17, 13, 14, 45, 39, 40 });
	}

	[Fact]
	public void WinAfterTheLastQuestion ()
	{
		// ResumeWith stores every area, subarea and bone id but 58 as answered, so one question is
		// left, expected to be ABDOMINAL.
		Game game = Game.AtMenu ().ResumeWith (58);
		Assert.Equal ("ABDOMINAL", Question.Instance.answer);
		game.AnswerRight ().Do ("key Return");
		Assert.Contains ("sprite won", game.Show ());
	}

	[Fact]
	public void QuitEndsTheGame ()
	{
		Game game = Game.AtMenu ().Do ("click bt_newgame", "click change_state", "click bt_quit", "wait 0.7", "click bt_quit_ok");
		// In the web player, quitting evaluates a script that clicks an element of the parent
		// page, and the state machine must be back at Menu.
		Assert.Contains ("eval: window.parent.document.getElementById(\"cboxClose\").click();", game.output);
		Assert.Equal (StateMachineFake.States.Menu, Camera.main.GetComponent<StateMachineFake> ().states);
		Assert.Empty (Question.Instance.choosedObjects);

		Game.AtMenu (Game.LoggedIn (RuntimePlatform.Android)).Do ("click bt_newgame", "click bt_quit", "wait 0.7", "click bt_quit_ok", "wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Contains ("camera ChoiceCam", Engine.Describe ());
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesAll ()
	{
		Game game = Game.AtMenu ().Do ("click bt_audio");
		Assert.Contains ("sprite bt_audio sound_off", game.Show ());
		// output holds only the last Do's printing, so this checks that while muted neither these
		// clicks nor the typing print a play line.
		game.Do ("click bt_help", "wait 0.7", "click bt_welcome", "type A");
		Assert.DoesNotContain ("play:", game.output);
		game.Do ("click bt_audio", "click bt_help");
		Assert.Contains ("play: click", game.output);
		Assert.Contains ("sprite bt_audio sound_on", game.Show ());
	}

	[Fact]
	public void LookAtTheModel ()
	{
		Game game = Game.AtMenu ().Do ("click bt_newgame", "wait 0.2");
		Transform view = GameObject.Find ("3DView").transform;
		Camera camera = Camera.main;
		float turned = view.eulerAngles.y;
		game.Do ("wait 0.2");
		Assert.NotEqual (turned, view.eulerAngles.y);

		game.Do ("click 3DView", "wait 1", "scroll 3DView 1");
		// One scroll up gives size 3.5 and three scrolls down raise it to 3.8, 0.1 each; 30 more
		// would reach 6.8 but must stop at 6.
		Assert.Equal (3.5f, camera.orthographicSize, 3);
		game.Do ("scroll 3DView -1", "scroll 3DView -1", "scroll 3DView -1");
		Assert.Equal (3.8f, camera.orthographicSize, 3);
		for (int i = 0; i < 30; i++)
			game.Do ("scroll 3DView -1");
		Assert.Equal (6f, camera.orthographicSize, 3);
		turned = view.eulerAngles.y;
		game.Do ("wait 1", "drag 3DView 30 0");
		// A drag of 30 along x must turn the view by -30 degrees, written as +330 modulo 360 to
		// stay within 0 to 360, compared to one decimal.
		Assert.Equal ((turned + 330) % 360, view.eulerAngles.y, 1);

		game.Do ("click 3DView", "click 3DView");
		// Vector3 equality here is the stub's, within 1e-5, after two clicks bring the camera back
		// to its start.
		Assert.Equal (new Vector3 (0, 0, -10), camera.transform.position);
		Assert.Equal (Vector3.zero, camera.transform.eulerAngles);
		game.Do ("pinch 100");
		Assert.True (camera.orthographicSize < 6f);
		Assert.True (camera.orthographicSize >= 2.4f);
	}

	[Fact]
	public void TouchKeyboardFillsTheRow ()
	{
		Game game = Game.AtMenu (Game.LoggedIn (RuntimePlatform.Android)).Do ("click bt_newgame", "click slot0");
		string answer = Question.Instance.answer;
		// Lower-case typing on the touch keyboard must reach the input equal to the answer, with
		// its first letter shown in slot 0.
		game.Do ("type " + answer.ToLower ());
		Assert.Equal (answer, Game.Find<InputController> ("input").inputText);
		Assert.Equal (answer.Substring (0, 1), Slot (0));
	}

	[Fact]
	public void ViewerTurnsAndOpensOverlays ()
	{
		// Clicks are pixel positions on the 1280 by 720 screen: 450, 650 must turn the model to
		// 180 and 750, 650 back to 0.
		Game game = new Game ("viewer").Do ("click 450 650");
		Transform shown = GameObject.Find ("object3D").transform;
		Assert.Equal (new Vector3 (0, 180, 0), shown.eulerAngles);
		game.Do ("click 750 650");
		Assert.Equal (Vector3.zero, shown.eulerAngles);
		game.Do ("click 1190 600");
		Assert.Contains ("gui texture help_screen", game.Show ());
		// With help open the camera culls every layer, mask 0; closing an overlay restores 1 << 8,
		// which is 256, layer 8 alone.
		Assert.Equal (0, Camera.main.cullingMask);
		game.Do ("click 10 10");
		Assert.DoesNotContain ("help_screen", game.Show ());
		game.Do ("click 1180 520");
		Assert.Contains ("gui texture quit_screen", game.Show ());
		game.Do ("click 10 10");
		Assert.Equal (1 << 8, Camera.main.cullingMask);
	}

	[Fact]
	public void StateMachineSwitchesStates ()
	{
		Game game = Game.AtMenu ().Do ("click change_state");
		StateMachineFake states = Camera.main.GetComponent<StateMachineFake> ();
		Assert.Equal (StateMachineFake.States.Game, states.states);
		Assert.Contains ("sprite game", game.Show ());
		// change_state2 steps from Game to Game2 and then to Feedback, where a third press leaves
		// it.
		game.Do ("click change_state2");
		Assert.Equal (StateMachineFake.States.Game2, states.states);
		game.Do ("click change_state2");
		Assert.Equal (StateMachineFake.States.Feedback, states.states);
		game.Do ("click change_state2");
		Assert.Equal (StateMachineFake.States.Feedback, states.states);
	}

	[Fact]
	public void TurnOffQuits ()
	{
		Game game = new Game ("login").Do ("click bt_turnoff");
		Assert.Contains ("quit", game.output);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void ScreenFitAndPanelsOpening ()
	{
		Game game = new Game ("game");
		Game.AtMenu (game);
		// Rect.ToString keeps two decimals, so this compares 0.29, 0, 0.42, 1: a column 540 pixels
		// wide, 0.421875 of 1280, with 370 pixels on each side.
		Assert.Equal (new Rect (0.2890625f, 0, 0.421875f, 1).ToString (), Camera.main.rect.ToString ());
		game.Do ("click bt_help");
		Vector3 opening = GameObject.Find ("welcome").transform.localScale;
		// Just after bt_help the welcome panel is still growing and its button's collider is off;
		// after 0.7 s both are full size and on.
		Assert.True (opening.x < 1 || opening.y < 1);
		Assert.False (Game.Find<BoxCollider2D> ("bt_welcome").enabled);
		game.Do ("wait 0.7");
		Assert.Equal (Vector3.one, GameObject.Find ("welcome").transform.localScale);
		Assert.True (Game.Find<BoxCollider2D> ("bt_welcome").enabled);

		game = new Game ("login", RuntimePlatform.WindowsWebPlayer, Game.Silent ());
		Transform wait = Game.Find<LoginButton> ("bt_game_ok").waitPanel.transform;
		Vector3 start = wait.position;
		game.Do ("click login", "type 20231001", "click password", "type anatomia1", "click bt_game_ok", "wait 1");
		// With a server that takes the connection and never answers, the wait panel must after 1 s
		// sit 1 right and 0.5 down of its start.
		Assert.Equal (start + new Vector3 (1, -0.5f, 0), wait.position);
	}
}
