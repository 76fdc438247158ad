/*
 * Opens a fixed web address through the platform's default handler.
 */
using UnityEngine;

public class MenuController : MonoBehaviour 
{
	public void OpenURL()
	{
		Application.OpenURL("http://www.company-site.example");
	}
}
