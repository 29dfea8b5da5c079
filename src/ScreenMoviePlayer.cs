using UnityEngine;

public class ScreenMoviePlayer : MonoBehaviour {
	
	MovieTexture MovTexture;
		
	void Start () {
		Renderer renderer = gameObject.renderer;
		Material mat = renderer.material;
		Texture tex = mat.GetTexture("_MainTex");
		MovTexture = tex as MovieTexture;
		// Starts playback of the screen's movie as soon as the object starts.
		MovTexture.Play();
	}
}
