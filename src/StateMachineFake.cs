/*
 * Stores the current state and toggles three GameObjects: Menu hides playerData, ranking and game,
 * Game shows playerData and game, and other states only update the stored value.
 */
using UnityEngine;

public class StateMachineFake : MonoBehaviour
{
	public enum States
	{
		Intro,
		Menu,
		Game,
		Game2,
		Game3,
		Feedback
	}

	public GameObject playerData;
	public GameObject ranking;
	public GameObject game;
	public ChangeState2 changeState2;

	public States states = States.Menu;

	// Use this for initialization
	void Start()
	{

	}

	public void ChangeState(States states)
	{
		this.states = states;

		if (states == States.Menu) {
			playerData.SetActive(false);
			ranking.SetActive(false);
			game.SetActive(false);
		}

		if (states == States.Game) {
			playerData.SetActive(true);
			game.SetActive(true);
		}
	}

}
