// Stand-in for the Cardboard VR SDK's Cardboard component: it drives no headset, it only holds the settings that the
// scripts read and set.
using UnityEngine;

public class Cardboard : MonoBehaviour
{
	public bool TapIsTrigger = true;
	public bool VRModeEnabled;
}
