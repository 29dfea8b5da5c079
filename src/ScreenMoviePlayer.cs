/*
 * Starts playback of the renderer's main texture as a MovieTexture.
 */
using UnityEngine;

public class ScreenMoviePlayer : MonoBehaviour {
	
	MovieTexture MovTexture;
		
	void Start () {
		MovTexture = renderer.material.GetTexture("_MainTex") as MovieTexture;
		MovTexture.Play();
	}
}
