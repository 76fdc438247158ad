using UnityEngine;
using System.Net;
using System.Net.NetworkInformation;

public class InternetStatusController : MonoBehaviour 
{
	public bool	internetAvailable;

	/// <summary>
	/// Store value in scene to check other scripts if any need to know this
	/// </summary>
	void Start()
	{
		internetAvailable = CheckForInternetConnection();
	}

	/// <summary>
	/// This blocks the calling thread until the request opens or fails. Any exception at all is
	/// reported as false.
	/// </summary>
	public static bool CheckForInternetConnection() 
	{
		try 
		{
			using (WebClient client = new WebClient()) 
			{
				using (client.OpenRead("http://www.connectivity-check.example")) 
				{
					return true;
				}
				
			}
		}
		catch 
		{
			return false;
		}
	}
}
