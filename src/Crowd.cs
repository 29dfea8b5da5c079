using UnityEngine;

/// <summary>
/// Gives each crowd member a flip-frame animation picked at random from a horizontal sprite strip,
/// so neighbouring crowd members don't move in step.
/// </summary>
public class Crowd : MonoBehaviour {
	
	float startTime;
	int spawnPattern;
	Material spriteTex;
	Vector2 texOffset;
	
	float selectedSprite;
	
	void Start()
	{
		// Picks one of 8 columns; dividing by 10 below gives a texture offset of 0.0 to 0.7, e.g.
		// 5 becomes 0.5.
		spawnPattern = Random.Range(0, 8);
		startTime = Time.time; 
		spriteTex = gameObject.renderer.material;
		selectedSprite = spawnPattern;
		selectedSprite /= 10;
		texOffset = new Vector2(selectedSprite,0);
		spriteTex.mainTextureOffset = texOffset;
		
		startTime = Time.time;
	}
	
	void Update()
	{
		//the start time is reset every 0.2 second
		//this causes the 'switched frames' of the model.
		//the above code in 'start state is solely for randomizing the animations, adding variation.
		float elapsedTime = Time.time - startTime;
		
		if(elapsedTime > 0.2) //defines the interval of each frame skip
		{
			// Frames alternate in pairs (0.0 and 0.1, 0.2 and 0.3, and so on), so each start
			// column keeps its own two-frame loop.
			if(selectedSprite == 0.1f || selectedSprite == 0.3f || selectedSprite == 0.5f || selectedSprite == 0.7f)
			selectedSprite -= 0.1f;
			else if(selectedSprite == 0.0f || selectedSprite == 0.2f || selectedSprite == 0.4f || selectedSprite == 0.6f)
			selectedSprite += 0.1f;
			// Back onto the exact tenth, so the tests above match again after float rounding.
			selectedSprite = Mathf.RoundToInt(selectedSprite * 10) / 10f;
			
			texOffset = new Vector2(selectedSprite,0);
			spriteTex.mainTextureOffset = texOffset;
			
			startTime = Time.time;
		}
	}
}
