/*
 * Fade handlers reached by SendMessage: FadeIn fades in from white, while GoToMainMenu and
 * GoToGame fade out and pass their scene load as the callback.
 */
using UnityEngine;

public class SceneTransition : MonoBehaviour 
{
	void GoToMainMenu () 
	{

		CameraFade.StartAlphaFade( Color.white, false, 1, 0, () => { Application.LoadLevel("Main Menu"); } );

	}
	
	void FadeIn()
	{

		CameraFade.StartAlphaFade( Color.white, true, 3);

	}

	void GoToGame()
	{

		CameraFade.StartAlphaFade( Color.white, false, 1, 0, () => { Application.LoadLevel("Game"); } );

	}

}
