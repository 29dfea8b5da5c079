using UnityEngine;
using System.Collections;

public class GameLogic : MonoBehaviour 
{

	// These variable are all used to store scores and overall score management.
	public int score;
	public int puckCount;
	public int lives;

	// These variables are used to save out the players score to the PlayerPrefs when they die
	public int oldScore;
	public int scoreToSave;
	
	// These integers are used into trigger the "Floating Score Text" manager and instantiate etc.
	private int puckNumber = 0;
	private int sftCounter = 0;
	private int scoreForLife;
	
	// These booleans are used to check when player has hit objects recently in order to detract life correctly
	// as well as some logic for death
	private bool deathCheck = false;
	private bool hitRecently = false;
	private bool dead = false;

	// Various internal script variables\functions that all other variables can reference and work with
	// as required
	private GameObject myObject;
	private GameObject puckFloatText;
	public GameObject[] scoreFloatText;
	public GameObject[] puckObject;
	public TextMesh[] sftText;
	public GameObject sftPrefab;
	public GameObject puckPrefab;
	private Transform myTransform;
	private Transform[] sftTransform;
	private Transform[] puckTransform;
	private BulletBehaviour[] puckBehaviourScript;
	
	// These are all used in the game to produce and store sound clips
	public AudioClip hitClip;
	public AudioClip pickupClip;
	public AudioClip splat;
	public AudioClip puckHit;
	public AudioClip puckPickup;
	public AudioSource music;
	private Vector3 myPosition;
	private Vector3 textSpawnPosition;
					
	// SCORE SAVING
	string scoreName;
	string oldScoreName;

	void Start()
	{
		// Pools of 20 floating texts and 5 pucks are created once and reused in ring order, so
		// nothing is instantiated during play.
		scoreFloatText = new GameObject[20];
		sftText = new TextMesh[20];
		sftTransform = new Transform[20];
		puckObject = new GameObject[5];
		puckTransform = new Transform[5];
		puckBehaviourScript = new BulletBehaviour[5];
		puckCount = 0;
		lives = 3;
		score = 0;
		// The extra-life threshold doubles after each award: a life past 2500, then past 5000,
		// then past 10000.
		scoreForLife = 2500;
		// One point per second of survival.
		InvokeRepeating("ScoreTimer", 1, 1);
		// When deathCheck is set, this runs every 0.04 s and moves the player back 0.5 units,
		// which is 12.5 units per second.
		InvokeRepeating("DeathCheck", 1, 0.04f);
		myObject = gameObject;
		myTransform = myObject.transform;
		myPosition = myTransform.position;
		textSpawnPosition = new Vector3(myTransform.position.x, 1, myTransform.position.z);

		music = GetComponent<AudioSource>();
		// Keeps the SFX slider, which drives AudioListener.volume, from also scaling the music.
		music.ignoreListenerVolume = true;
		// If no volume was ever stored, GetFloat returns 0 and the music is silent.
		music.volume = PlayerPrefs.GetFloat("Music Volume");

		for (int i = 0; i < 20; ++i)
		{
			// Pooled objects are parked at x -100 until they are used.
			scoreFloatText[i] = Instantiate(sftPrefab, new Vector3(-100, 0, 0), Quaternion.identity) as GameObject;
			sftTransform[i] = scoreFloatText[i].transform;
			sftText[i] = scoreFloatText[i].GetComponent<TextMesh>();
		}

		for (int i = 0; i < 5; ++i)
		{
			puckObject[i] = Instantiate(puckPrefab, new Vector3(-100, 0, 0), Quaternion.identity) as GameObject;
			puckTransform[i] = puckObject[i].transform;
			puckTransform[i].Rotate(90, 0, 0);
			puckBehaviourScript[i] = puckObject[i].GetComponent<BulletBehaviour>();
		}
	}

	// Update Function
	void Update()
	{
		// Floating text appears 1.5 units above the player's current position.
		textSpawnPosition = myTransform.position + new Vector3(0, 1.5f, 0);
		
		// Checks for firing puck input
		if (Input.GetButtonDown("Fire1") && puckCount > 0)
		{
			FirePuck();
		}

		// Checks to see if you have scored enough points to earn an extra life
		if (score > scoreForLife)
		{
			StartCoroutine(AddLife());
			scoreForLife *= 2;
		}

	}
	
	// Increases Score
	void ScoreTimer()
	{
		score += 1;
	}

	// Causes player to continally back up until they have left the viewport
	void DeathCheck()
	{
		if (deathCheck)
		{
			myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z - 0.5f);
		}
	}

	// Sets the trigger events on pickups and score to affect 
	void OnTriggerEnter(Collider other)
	{

		if (other.tag == "Puck")
		{
			// The cap of 5 matches the puck pool size. When full, the pickup is still removed but
			// no puck is added.
			if (puckCount < 5)
			{
				puckCount += 1;
				sftText[sftCounter].color = Color.black;
				other.gameObject.transform.position = new Vector3(-100, 0, 0);
				sftTransform[sftCounter].position = textSpawnPosition;
				sftText[sftCounter].text = "1 Puck";

				// Wraps at 20, so the 21st message reuses the first text object.
				sftCounter += 1;
				if(sftCounter >= 20) { sftCounter = 0; }

				// myPosition is cached in Start, so sounds play at the starting position.
				AudioSource.PlayClipAtPoint(puckPickup, myPosition);
			}
			else
			{				
				sftText[sftCounter].color = Color.gray;
				other.gameObject.transform.position = new Vector3(-100, 0, 0);
				sftTransform[sftCounter].position = textSpawnPosition;
				sftText[sftCounter].text = "Pucks Full";

				sftCounter += 1;		
				if(sftCounter >= 20) { sftCounter = 0; }
			}
		}

		if (other.tag == "Stick")
		{
			score += 10;
			sftText[sftCounter].color = Color.black;
			sftTransform[sftCounter].position = textSpawnPosition;
			sftText[sftCounter].text = "10 Pts";
			other.gameObject.transform.position = new Vector3(-100, 0, 0);
			scoreFloatText[sftCounter].active = true;			
			AudioSource.PlayClipAtPoint(pickupClip, myPosition);
			
			sftCounter += 1;
			if (sftCounter >= 20) { sftCounter = 0; }
		}
		
		if (other.tag == "Obstacle" || other.tag == "Enemy")
		{
			AudioSource.PlayClipAtPoint(hitClip, myPosition);
			// A 0.1 s grace window stops one collision that fires several triggers from costing
			// several lives.
			if (!hitRecently)
			{
				// A hit at zero lives kills, so with 3 lives the fourth hit is fatal.
				if (lives < 1)
				{
					StartCoroutine(DeathCoroutine());
				}
				else
				{
					hitRecently = true;
					lives -= 1;
					StartCoroutine(HitRecentlyTimer());
					sftTransform[sftCounter].position = textSpawnPosition;
					sftText[sftCounter].text = "-1 Life";
					sftText[sftCounter].color = Color.red;
					
					sftCounter += 1;
					if(sftCounter >= 20) { sftCounter = 0; }
				}
			}
		}

		if(other.tag == "Undefeatable")
		{
			StartCoroutine(DeathCoroutine());	
			AudioSource.PlayClipAtPoint(splat, myPosition);
		}
	}

	// Coroutine to add a life to the score
	IEnumerator AddLife()
	{
		yield return new WaitForSeconds(0.05f);
		lives += 1;
		sftTransform[sftCounter].position = textSpawnPosition;
		sftText[sftCounter].text = "+1 Life";
		sftText[sftCounter].color = Color.green;
		
		sftCounter += 1;
		if(sftCounter >= 20){ sftCounter = 0; }
	}

	// Coroutine for run on death to trigger events and save the high scores, along with a short wait
	IEnumerator DeathCoroutine()
	{	
		// Guards against repeated death triggers running the score save more than once.
		if (!dead)
		{
			gameObject.SendMessage("Death");
			deathCheck = true;
			dead = true;
			lives = 0;
			scoreToSave = score;
			scoreName = PlayerPrefs.GetString("CurrentPlayerName");
			
			// Inserts the score into the top five. Each slot it beats is replaced and the
			// displaced entry is carried down. With 900, 500, 300 and a score of 600, slot 1
			// becomes 600, slot 2 becomes 500 and so on, and the lowest falls off after slot 4. A
			// tie does not displace an existing score.
			for (int i = 0; i < 5; ++i)
			{
				if(PlayerPrefs.HasKey(i + "HighScore"))
				{
					if(PlayerPrefs.GetInt(i + "HighScore") < scoreToSave)
					{			
						oldScore = PlayerPrefs.GetInt(i + "HighScore");
						oldScoreName = PlayerPrefs.GetString(i + "HighScoreName");
						PlayerPrefs.SetInt(i + "HighScore", scoreToSave);	
						PlayerPrefs.SetString(i + "HighScoreName", scoreName);
						scoreToSave = oldScore;
						scoreName = oldScoreName;
					}
				}
				else
				{
					// An empty slot takes the carried entry. The carry then becomes 0 and "No
					// Score", so any later empty slots are filled with blank entries.
					PlayerPrefs.SetInt( (i + "HighScore"), scoreToSave);
					PlayerPrefs.SetString((i + "HighScoreName"), scoreName);
					scoreToSave = 0;	
					scoreName = "No Score";
				}
			}										
			
			// Writes the table to disk before the wait.
			PlayerPrefs.Save();
			yield return new WaitForSeconds(3);
		}				
	}

	// Coroutine to control how quickly the player can be hit and lose a life
	IEnumerator HitRecentlyTimer()
	{
		yield return new WaitForSeconds(0.1f);
		hitRecently = false;
	}

	// Increases score when you kill the big guy
	void KilledBigGuy()
	{
		score += 50;	
		
		sftText[sftCounter].color = Color.black;
		sftTransform[sftCounter].position = textSpawnPosition;
		sftText[sftCounter].text = "50 Pts";
		scoreFloatText[sftCounter].active = true;
		
		sftCounter += 1;
		if(sftCounter >= 20){ sftCounter = 0; }
	}

	// Increases score when you kill the Ice Lord
	void KilledIceLord()
	{	
		score += 100;
	}

	void GetScore()
	{
		gameObject.SendMessage("SetScore");
	}
	
	void GetPucks()
	{
		gameObject.SendMessage("SetPuckCount", puckCount);
	}
	
	// Fires puck object
	void FirePuck()
	{
		// Callers check puckCount > 0 first, so this never goes negative.
		puckCount -= 1;
		AudioSource.PlayClipAtPoint(puckHit, myPosition);
		puckObject[puckNumber].SetActive(true);
		puckBehaviourScript[puckNumber].justActivated = true;
		// Cycles through the five pooled pucks. At most five can be held, so a puck is reused only
		// after five shots.
		puckNumber += 1;
		if(puckNumber >= 5){ puckNumber = 0; }
	
	}
}
