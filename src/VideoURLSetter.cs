/*
 * At Awake, copies the URL saved under the shared preferences key into the player's file name.
 */
using UnityEngine;

public class VideoURLSetter : MonoBehaviour 
{
	public MediaPlayerCtrl videoController;

	void Awake()
	{
		videoController.m_strFileName = PlayerPrefs.GetString("urlPlayerPref");
	}
}
