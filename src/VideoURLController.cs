using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Sets the video URL.
/// Stores the URL in PlayerPrefs, so it can be retrieved in the next video player scene.
/// </summary>
public class VideoURLController : MonoBehaviour 
{
	void Start()
	{
		// Clearing on scene start keeps a stale address from carrying over.
		PlayerPrefs.SetString("urlPlayerPref", string.Empty);
	}

	public void SetURLPath(string url)
	{
		// Other strings leave the stored value unchanged.
		if(url.Contains("http"))
		{
			PlayerPrefs.SetString("urlPlayerPref", url);
		}
	}
}
