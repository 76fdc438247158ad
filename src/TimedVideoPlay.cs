/*
 * Start runs as a coroutine, so playback begins waitToPlay seconds after the component starts.
 */
using UnityEngine;
using System.Collections;

public class TimedVideoPlay : MonoBehaviour 
{
	public float waitToPlay;

	public MediaPlayerCtrl mediaController;

	IEnumerator Start()
	{
		yield return new WaitForSeconds(waitToPlay);

		mediaController.Play();
	}
}
