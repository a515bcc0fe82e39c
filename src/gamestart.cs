/*
 * Re-enables input on both player controllers through their static cancontrol flags.
 */
using UnityEngine;

[System.Serializable]
	
public class gamestart : MonoBehaviour
{

	public void Main()
	{
		playerControls.cancontrol = true;
		bigPlayerControl.cancontrol = true;
	}

}
