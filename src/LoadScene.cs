using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

//<summary>
//
// To use this script, call LoadLevel() directly from a button or whatever using
// you decide. If using the UI, before LoadLevel() is called, call
// set set level function DIRECTLY INTO THE DROP DOWN MENU ON THE BUTTON in the on
// click event, that way it will call it every time you click it.
//
// TIP: make levels separate scenes, so the drop down menu only has to list the scenes
//		and references them with just an int.
//
//</summary>
public class LoadScene : MonoBehaviour 
{
	public GameObject	optionalLoadingScreen;	// put your loading graphics level on this, will be shown when loading levels

	public int 			sceneNumber;		// this is the number assigned to the scene, based on
											// its position in the scene list from:
											// file->buildsettings

	public KeyCode 		button;

	public void SetLevelNumber(int s)	// set from dropdown box in buttons
	{
		sceneNumber = s;
	}

	/// <summary>
	/// Shows the optional loading screen before the load, so button and key presses behave the
	/// same.
	/// </summary>
	public void LoadLevel()
	{
		if(optionalLoadingScreen != null)	// check to see if theres a loading screen, do nothing if no gameobject to set as active
		{
			optionalLoadingScreen.SetActive(true);
		}
		// sceneNumber must be a valid build index. No range check is made here.
		SceneManager.LoadScene(sceneNumber);	// load the level chosen from the drop down box on the ui button
	}

    /// <summary>
    /// This delayed variant waits 0.5 s and loads without showing the loading screen.
    /// </summary>
    IEnumerator LoadLevelCo()
    {
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(sceneNumber);	// load the level chosen from the drop down box on the ui button
    }

	/// <summary>
	/// A key release goes through LoadLevel, so the loading screen shows as it does on click.
	/// </summary>
	void LateUpdate () 
	{
		if(Input.GetKeyUp(button))
		{
				LoadLevel();
		}
	}
}
