/*
 * Slides the object toward negative z and destroys it six seconds after Start, while pause
 * messages freeze it and the global time scale. PositionCrowd tries CrowdSpawner1 to CrowdSpawner5
 * in order and moves the object to the first one for which the shared static checkSpawned is
 * false.
 */
using UnityEngine;

public class CrowdBehaviour : MonoBehaviour {

	protected bool paused;
	float z;
	float waitTime;
	float timeToDestroy;
	float speed;
	GameObject myObject;
	Transform myTransform;
	public static bool checkSpawned=false;
	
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
		speed = 0.2f;
		timeToDestroy = Time.time + 6.0f;
		waitTime = 0.0f;
		myObject = gameObject;
		myTransform = myObject.transform;
	}
	
	void Update ()
	{
		if(!paused)
		{
			if (Time.time > timeToDestroy)
				Destroy(myObject);
			
			if (waitTime < 0.5f)
				waitTime += Time.deltaTime;

			z -= Time.deltaTime * speed;
			// Moves 0.2 units per frame, regardless of deltaTime.
			myTransform.Translate(new Vector3(0, 0, -speed), Space.World);

			Time.timeScale = 1;
		}
		else
			Time.timeScale = 0;
	}
	
	void PositionCrowd()
	{
		for(int i = 1; i <= 5; i++)
		{
			GameObject.Find("CrowdSpawner"+i).SendMessage("ReceiveSpawned", myObject);
			if(checkSpawned==false)
			{
				GameObject.Find("CrowdSpawner"+i).SendMessage("spawning");
				transform.position = GameObject.Find("CrowdSpawner"+i).transform.position;
				break;
			}
		}
	}
	
	void ReceivedSpawned(bool myBool)
	{
		checkSpawned = myBool;
	}
}
