/*
 * Each time the object is enabled, it waits a set number of seconds, then activates one array of
 * objects and deactivates another.
 */
using System.Collections;
using UnityEngine;

public class TimedToggle : MonoBehaviour 
{
	public GameObject[] toActivate;
	public GameObject[] toDisable;
	
	public float waitTime;

	IEnumerator WaitAndToggle()
	{
		yield return new WaitForSeconds(waitTime);
		
		// Activation runs first, so an object listed in both arrays ends up inactive.
		ActivateObjects();
		DisableObjects();
	}

    void OnEnable()
    {
        // A new coroutine starts on each enable, so enabling the object again repeats the delayed
        // toggle.
        StartCoroutine(WaitAndToggle());
    }

	void ActivateObjects()
	{
		if(toActivate.Length == 0)
		{
			return;
		}
		
		for(int i = 0; i < toActivate.Length; i++)
		{
			toActivate[i].SetActive(true);
		}
	}

	void DisableObjects()
	{
		if(toDisable.Length == 0)
		{
			return;
		}
		
		for(int i = 0; i < toDisable.Length; i++)
		{
			toDisable[i].SetActive(false);
		}
	}
}
