/*
 * Moves a pooled puck forward along world z from the PuckSpawner. It deactivates the puck after
 * three seconds or when it enters an Obstacle-tagged trigger, and adds 50 to the player's
 * GameLogic score when that obstacle is named Enemy. Whoever reuses the puck sets justActivated.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider))]
[RequireComponent (typeof (Rigidbody))]

public class BulletBehaviour : MonoBehaviour
{
	float maxPosZ = -1000.0f;
	float speed = 0.1f;
	public float z;
	public float waitTime;
	float timeToDestroy;
	Vector3 respawnPos = new Vector3(0,0,-100);
	Transform myTransform, puckSpawnerTransform;
	GameObject myObject, puckSpawner;
	public bool justActivated;
	Vector3 SpawnPos;
	GameLogic gameLogic;
	protected bool paused;

	void OnPauseGame()
	{
		paused = true;
	}

	void OnResumeGame()
	{
		paused = false;
	}

	void Start()
	{
		// Kinematic with no gravity, so only the Translate in Update moves it while trigger hits
		// are still reported.
		rigidbody.useGravity = false;
		rigidbody.isKinematic = true;
		timeToDestroy = Time.time + 3.0f;
		myObject = gameObject;
		myTransform = myObject.transform;
		puckSpawner = GameObject.Find("PuckSpawner");
		puckSpawnerTransform = puckSpawner.transform;
		SpawnPos = puckSpawnerTransform.position;

		GameObject player = GameObject.FindGameObjectWithTag("Player");
		gameLogic = player.GetComponent<GameLogic>();
	}
	
	void Update ()
	{
		// Set by whoever reuses this pooled puck; it restarts the 3 second lifetime and the speed and
		// snaps the puck back to the spawner.
		if(justActivated == true)
		{
			justActivated = false;
			z = 0;
			timeToDestroy = Time.time + 3.0f;
			SpawnPos = GameObject.Find("PuckSpawner").transform.position;
			myTransform.position = SpawnPos;
		}                                      
		
		if(!paused)
		{
			if (Time.time > timeToDestroy)
				gameObject.SetActive(false);
			
			if (waitTime < 0.5f)
				waitTime += Time.deltaTime;
			
			// z grows each frame and is the whole step, so the puck accelerates: about one second
			// in, z is near 0.1 and each frame moves 0.1 units.
			z += (Time.deltaTime * speed);
			myTransform.Translate(new Vector3(0f, 0f, z), Space.World);
			
			Time.timeScale = 1;
		}
		else
			Time.timeScale = 0;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Obstacle")
		{
			GameObject enemyObject = other.gameObject;
			// The hit obstacle is parked at x=-100 instead of being destroyed.
			enemyObject.transform.position = new Vector3(-100f, 0, 0);
			myObject.SetActive(false);
			print("Obstacle hit");
			
			if(enemyObject.name == "Enemy")
			{
				gameLogic.score += 50;
				print("score +50");
			}
		}
	}
}
