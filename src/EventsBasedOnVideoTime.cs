/*
 * Watches a video player's seek position every frame and, the first time it passes a set second,
 * switches on one group of objects and switches off another.
 */
using UnityEngine;

public class EventsBasedOnVideoTime : MonoBehaviour 
{
	public MediaPlayerCtrl scrMedia;

	public float targetStartTimeInSeconds;

	public GameObject[] objectsToEnable;
	public GameObject[] objectsToDisable;

	bool hasBeenCalled;

	void 	Update()
	{
		// The seek position is divided by 1000 so it can be compared with a target given in
		// seconds.
		if(scrMedia.GetSeekPosition()/1000 >= targetStartTimeInSeconds && !hasBeenCalled)
		{
			TimeReached();
			// Without this flag the toggle would run again on every later frame.
			hasBeenCalled = true;
		}
	}

	public void TimeReached()
	{
		if(objectsToEnable.Length > 0)
		{
			for(int i = 0; i < objectsToEnable.Length; i++)
			{
				objectsToEnable[i].SetActive(true);
			}
		}

		if(objectsToDisable.Length > 0)
		{
			for(int i = 0; i < objectsToDisable.Length; i++)
			{
				objectsToDisable[i].SetActive(false);
			}
		}
	}
}
