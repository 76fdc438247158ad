/*
 * Reloads the scene at build index 0 whenever Escape is released.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour 
{
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			SceneManager.LoadScene(0);
		}
	}
}
