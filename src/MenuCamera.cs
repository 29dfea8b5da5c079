/*
 * Fades the camera in from white at start; Transition fades out, then loads Game.
 */
using UnityEngine;

public class MenuCamera : MonoBehaviour 
{
	void Start () 
	{
		CameraFade.StartAlphaFade( Color.white, true, 3 );
	}

	void Transition()
	{
		CameraFade.StartAlphaFade( Color.white, false, 3, 0, () => { Application.LoadLevel("Game"); } );
	}
}
