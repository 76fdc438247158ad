/*
 * When CheckForInternet is called, it runs the blocking connectivity check from
 * InternetStatusController and sends a named message to one of two target objects, depending on
 * the result.
 */
using UnityEngine;

public class InternetRequiredMessageSender : MonoBehaviour 
{
	public GameObject 	internetAvailableTarget;
	public string 		internetAvailableMessage;

	public GameObject	noInternetTarget;
	public string		noInternetMessage;

	public void CheckForInternet()
	{
		if(InternetStatusController.CheckForInternetConnection())
		{
			
			// With DontRequireReceiver, no error is raised if the target has no method by that
			// name.
			internetAvailableTarget.SendMessage(internetAvailableMessage, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			noInternetTarget.SendMessage(noInternetMessage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
