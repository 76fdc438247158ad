/*
 * When a chosen key is released, it activates every object in one array and then deactivates every
 * object in another; other code can also call these steps directly.
 */
using UnityEngine;

public class KeyToggleOnOff : MonoBehaviour 
{
	public KeyCode key; 

	public GameObject[] toEnable;
	public GameObject[] toDisable;

	void Update ()
	{
		if(Input.GetKeyUp(key))
		{
			TurnOnAndOffObjects();
		}		
	}

	public void TurnOnObjects()
	{
		if(toEnable.Length > 0)
		{
			for(int i = 0; i < toEnable.Length; i++)
			{
				toEnable[i].SetActive(true);
			}
		}
	}

	public void TurnOffObjects()
	{
		if(toDisable.Length > 0)
		{
			for(int i = 0; i < toDisable.Length; i++)
			{
				toDisable[i].SetActive(false);
			}
		}
	}

	public void TurnOnAndOffObjects()
	{
		// Enabling runs before disabling, so an object listed in both arrays ends up inactive.
		TurnOnObjects();
		TurnOffObjects();
	}
}
