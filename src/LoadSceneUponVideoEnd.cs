/*
 * Loads a scene by build index when the assigned video player raises its end event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneUponVideoEnd : MonoBehaviour 
{
	public MediaPlayerCtrl scrMedia;
	public int 			   sceneNum;

    // Use this for initialization
    void Start() 
	{
		scrMedia.OnEnd += VidEnd;		
    }
	
	void VidEnd()
	{
		SceneManager.LoadScene(sceneNum);
	}

	void OnDestroy()
	{
		// Unsubscribing here stops the player from calling into this component after it is
		// destroyed.
		scrMedia.OnEnd -= VidEnd;	
	}
}
