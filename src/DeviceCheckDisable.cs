/*
 * Hides its own GameObject at Awake when the device model string contains "iPad".
 */
using UnityEngine;

public class DeviceCheckDisable : MonoBehaviour
{
	void Awake ()
	{
		if (SystemInfo.deviceModel.Contains("iPad"))
		{
			gameObject.SetActive(false);
		}
	}
}
