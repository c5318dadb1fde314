/*
 * xUnit tests that drive the game through scripted steps (typing, keys, clicks and waits) and then
 * check controller state or the scene text from Show. Each test first builds a Game, either fresh
 * or from the menu, before reading the singletons, because those instances only exist once that
 * scene is up. The tests cover the input row, how a question picks its level, removing answered
 * questions, login failures and loading panel timing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths the jobs rest on.
public class RuleTests
{
	static InputController Row (string letters)
	{
		InputController input = Game.Find<InputController> ("input");
		// the letters are set before Clear, so the emptied row is laid out from the new letters
		input.letters = letters.ToCharArray ();
		input.Clear ();
		return input;
	}

	[Fact]
	public void InputSlotsFillAndDeleteSpacesAndCutTheTouchKeyboard ()
	{
		Game game = new Game ("game");
		InputController input = Row ("AB C");
		game.Do ("type A", "type B");
		// the blank slot in "AB C" fills itself once B is typed
		Assert.Equal ("AB ", input.inputText);
		// backspace takes the auto-filled blank as well as B
		game.Do ("key Backspace");
		Assert.Equal ("A", input.inputText);
		// D is dropped because the row is already full at four slots
		game.Do ("type BCD");
		Assert.Equal ("AB C", input.inputText);

		game = new Game ("game", RuntimePlatform.Android);
		input = Row ("ABC");
		// lowercase typing lands as capitals and stops at three letters, and the touch keyboard
		// text is cut to match
		game.Do ("type abcdef");
		Assert.Equal ("ABC", input.inputText);
		Assert.Equal ("ABC", Player.Instance.keyboard.text);
	}

	// the model's regions, each picked as a region question picks it
	static ProjectObject[] Regions ()
	{
		// one pick for each area index from 0 up to AreasCount
		return Enumerable.Range (0, Object3DController.Instance.AreasCount ()).Select (i => Object3DController.Instance.SelectObject (null, i, null)).ToArray ();
	}

	[Fact]
	public void QuestionGoesStraightToBonesOrBackToRegions ()
	{
		Game.AtMenu ().Do ("click bt_newgame");
		// nothing under ABDOMINAL: back to the regions
		Question.Instance.choosedObject = Regions ().First (r => r.name == "ABDOMINAL");
		Question.Instance.NextQuestion ();
		Assert.Equal (Levels.Area, Question.Instance.level);
		// no sub-regions under CERVICAL: straight to its bones
		Question.Instance.choosedObject = Regions ().First (r => r.name == "CERVICAL");
		Question.Instance.NextQuestion ();
		Assert.Equal (Levels.Osso, Question.Instance.level);
		Assert.Contains (Question.Instance.answer, Singleton<AreaImport>.Instance.LoadAreas ().First (r => r.name == "CERVICAL").ossos.Select (o => o.name));
	}

	[Fact]
	public void QuestionRetriesARegionPickAmongTheRegions ()
	{
		Game.AtMenu ().Do ("click bt_newgame");
		// every region is marked as chosen, so the question has nothing fresh left to pick
		foreach (ProjectObject region in Regions ())
			region.choosed = true;
		// Init still lands on a region level with a region name as the answer, so a used-up pick
		// is retried among the regions
		Question.Instance.Init ();
		Assert.Equal (Levels.Area, Question.Instance.level);
		Assert.Contains (Question.Instance.answer, Singleton<AreaImport>.Instance.LoadAreas ().Select (r => r.name));
	}

	[Fact]
	public void RemoveQuestionsTakesOutWhatWasAnswered ()
	{
		new Game ("game").Do ("click bt_welcome", "wait 0.1");
		Question.Instance.Clear ();
		// CERVICAL with all its bones answered leaves the regions too
		Object3DController.Instance.RemoveQuestions (new[] { "58", "17", "13", "1", "120", "110", "111", "112", "113", "114", "115", "116", "117" });
		// nine areas remain after the removal
		Assert.Equal (9, Object3DController.Instance.AreasCount ());
		// region 17 stays chosen but loses sub-area 13 and bone 1
		ProjectObject mao = Question.Instance.choosedObjects.First (o => o.id == 17);
		Assert.True (mao.choosed);
		Assert.DoesNotContain (mao.subAreas, o => o.id == 13);
		Assert.DoesNotContain (mao.ossos, o => o.id == 1);
		Assert.Equal (13, Question.Instance.choosedObjects.Count);
	}

	[Fact]
	public void LoginRefusedFailedOrEmpty ()
	{
		// a wrong password shows the error on the login camera, and the error is gone by 4.5
		// seconds
		Game game = new Game ("login").Do ("click login", "type 20231001", "click password", "type errada", "click bt_game_ok");
		game.Until (() => game.Show ().Contains ("sprite error"));
		Assert.Contains ("sprite error", game.Show ());
		Assert.Contains ("camera LoginCam", game.Show ());
		game.Do ("wait 4.5");
		Assert.DoesNotContain ("sprite error", game.Show ());

		// a free port with nothing listening makes the request time out
		game = new Game ("login", RuntimePlatform.WindowsWebPlayer, "http://127.0.0.1:" + Game.FreePort ());
		game.Do ("click login", "type 20231001", "click password", "type anatomia1", "click bt_game_ok");
		game.Until (() => game.Show ().Contains ("sprite timeout"));
		Assert.Contains ("sprite timeout", game.Show ());

		// with no password typed, the waiting panel never opens
		game = new Game ("login").Do ("click login", "type 20231001", "click bt_game_ok");
		Assert.DoesNotContain ("sprite wait", game.Show ());
	}

	[Fact]
	public void LoadingPanelPastItsTime ()
	{
		Game game = new Game ("login", RuntimePlatform.WindowsWebPlayer, Game.Silent ());
		loadingPanel panel = Game.Find<LoginButton> ("bt_game_ok").waitPanel.GetComponent<loadingPanel> ();
		Vector3 start = panel.transform.position;
		// 24.5 seconds in, the first request is still waiting
		game.Do ("click login", "type 20231001", "click password", "type anatomia1", "click bt_game_ok", "wait 24.5");
		WWW first = panel.wait;
		Assert.Contains ("sprite wait", game.Show ());
		// 0.6 seconds later a second try starts with a new request and hides the wait sprite
		game.Do ("wait 0.6");
		Assert.False (Ctrl.Instance.firstTry);
		Assert.NotSame (first, panel.wait);
		Assert.DoesNotContain ("sprite wait", game.Show ());

		panel.waitTime = 0.2f;
		panel.gameObject.SetActive (true);
		// while a request is pending, the short waitTime gives no timeout
		game.Do ("wait 0.3");
		Assert.DoesNotContain ("sprite timeout", game.Show ());
		// with no request set, the same wait shows the timeout
		panel.wait = null;
		panel.gameObject.SetActive (true);
		game.Do ("wait 0.3");
		Assert.Contains ("sprite timeout", game.Show ());
		// shown again, the panel opens from where it first stood
		panel.waitTime = 30;
		game.Do ("click bt_game_ok", "wait 1");
		// the panel sits one unit right and half a unit down from where it first stood
		Assert.Equal (start + new Vector3 (1, -0.5f, 0), panel.transform.position);
	}
}
