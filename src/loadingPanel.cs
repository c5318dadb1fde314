/*
 * Counts down while shown, then re-enables the camera and hides itself. Before that, on a first
 * try or with a request set, it disposes an unfinished request and presses the scene's OK button;
 * otherwise it shows the timeout panel.
 */
using UnityEngine;

public class loadingPanel : MonoBehaviour
{
	public float waitTime = 30f;
	private float timer;
	public GameObject timeoutPanel;
	public Camera enable;
	public WWW wait;

	void Start ()
	{
	}
	
	void Update ()
	{
		timer -= Time.deltaTime;
		
		if (timer <= 0)
		{
			if (timeoutPanel != null)
			{
				if (Singleton<Ctrl>.Instance.firstTry || wait!=null)
				{
					if (wait != null && !wait.isDone)
					{
						wait.Dispose();							
					}		
					Singleton<Ctrl>.Instance.firstTry = false;
					GameObject.Find ("bt_game_ok").BroadcastMessage ("OnMouseDown");	
				}
				else
					timeoutPanel.SetActive (true);
			}
			
			if (enable != null)
				enable.enabled = true;
			gameObject.SetActive (false);	
		}
	}

	void OnEnable ()
	{
		// A first try waits 25 seconds instead of waitTime.
		timer = Singleton<Ctrl>.Instance.firstTry ? 25 : waitTime;
	}
}
