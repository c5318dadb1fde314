/*
 * Plays the opening sound on load, then loads the next scene in build order after 17.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class Intro : MonoBehaviour
{
	const float videoDuration = 17.5f;

	void Awake ()
	{
		SoundManager.Instance.Play ("Opening");
		StartCoroutine ("OnVideoEnd");
	}
	
	IEnumerator OnVideoEnd ()
	{
		yield return new WaitForSeconds (videoDuration);
		
		Application.LoadLevel (Application.loadedLevel + 1);
	}
}
