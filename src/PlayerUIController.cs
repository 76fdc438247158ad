/*
 * Drives the video player's controls: a play/pause toggle that swaps the button sprite, a
 * Cardboard VR mode toggle, a screen tap that only resumes playback, and scene changes from the
 * back button and the Escape key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerUIController : MonoBehaviour 
{
    public MediaPlayerCtrl videoController;
    public Cardboard cardboard;
  		
	public Image	playButton;	
	public Sprite	playImage;
	public Sprite	pauseImage;

	// Use this for initialization
	void Start () 
	{
        cardboard.TapIsTrigger = false;
	}

	public void PlayToggleButtonsPressed()
	{
        if (videoController.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING)
        {
			videoController.Pause();
			// The sprite shows what the next press will do: the play image while paused, the pause
			// image while playing.
			playButton.sprite = playImage;
        }
        else
        {
			videoController.Play();
			playButton.sprite = pauseImage;
        }
	}

    public void CardboardModePressed()
    {
        cardboard.VRModeEnabled = !cardboard.VRModeEnabled;
    }

    public void BackButtonPressed()
    {
        // The back button goes to build index 10, while Escape in Update goes to index 0.
        LoadThisScene(10);
    }

    public void ScreenTapButtonPressed()
    {
        // A tap never pauses playback; it resumes only when the video is paused and VR mode is on.
        if (videoController.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PAUSED && cardboard.VRModeEnabled)
        {
			videoController.Play();
			playButton.sprite = pauseImage;
        }
    }

    void LoadThisScene(int level)
    {
        SceneManager.LoadScene(level);
    }

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			LoadThisScene(0);
		}
	}
}
