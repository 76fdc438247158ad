// Stand-in for the video player plug-in's MediaPlayerCtrl: it decodes no video. While it plays, its position runs
// on with frame time up to the clip's length, which the host sets, and OnEnd is called once when it gets there.
using System;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public enum MEDIAPLAYER_STATE { READY, PLAYING, PAUSED, END }

	public string m_strFileName;
	public Action OnEnd;
	public int clipLengthMs;	// set by the host

	MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.READY;
	int positionMs;

	public void Play()
	{
		state = MEDIAPLAYER_STATE.PLAYING;
	}

	public void Pause()
	{
		state = MEDIAPLAYER_STATE.PAUSED;
	}

	public MEDIAPLAYER_STATE GetCurrentState()
	{
		return state;
	}

	public int GetSeekPosition()
	{
		return positionMs;
	}

	void Update()
	{
		if (state != MEDIAPLAYER_STATE.PLAYING)
		{
			return;
		}
		positionMs = Math.Min(positionMs + (int)(Time.deltaTime * 1000), clipLengthMs);
		if (positionMs == clipLengthMs)
		{
			state = MEDIAPLAYER_STATE.END;
			OnEnd?.Invoke();
		}
	}
}
