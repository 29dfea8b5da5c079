using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the whole track. Pooled objects move toward -z, and the spawn timers move them back onto
/// one of four lanes.
/// </summary>
public class Scroll : MonoBehaviour
{
	Transform[] stadiumTransform, gantryTransform, gateTransform, collectableTransform, coneTransform, enemyTransform, kidTransform;
	GameObject[] stadiumObject, gantryObject, gateObject, collectableObject, coneObject, enemyObject, kidObject;

	/// <summary>
	/// Sections are laid back from z = 54 in steps of 3.95; 15 sections span about 59 units.
	/// </summary>
	Vector3 startPosition = new Vector3(0, 0, 54);
	Vector3 speed = new Vector3(0, 0, 8);
	Vector3 enemySpeed = new Vector3(0, 0, 16);
	Vector3 kidSpeed = new Vector3(0, 0, 12);
	Vector3 respawnPos = new Vector3(0, 0, -100);
	Vector3[] spawnPosition;
	float maxPosZ = -1000.0f;
	float endPositionZ;
	bool puckRecentlySpawned;
	bool changeObstacleMode;
	bool spawnEnemies;
	bool spawnEnemiesInTransition;
	bool[] spawnerOccupied;
	int stadiumCounter = 14;
	int collectableToSpawn = 1;
	int coneToSpawn;
	int obstacleSpawnPattern;
	int enemyToSpawn;
	int difficultyCounter;
	int kidToSpawn;
	int spawnCountSafety;
	int spawnDifficulty;

	public GameObject stadiumPrefab, gantryPrefab, gatePrefab, puckPrefab, stickPrefab, conePrefab, enemyPrefab, kidPrefab;
	
	void Start()
	{
		stadiumObject = new GameObject[15];
		stadiumTransform = new Transform[15];
		gantryObject = new GameObject[4];
		gantryTransform = new Transform[4];
		collectableObject = new GameObject[20];
		collectableTransform = new Transform[20];
		spawnPosition = new Vector3[4];
		coneTransform = new Transform[30];
		coneObject = new GameObject[30];
		spawnerOccupied = new bool[4];
		enemyObject = new GameObject[20];
		enemyTransform = new Transform[20];
		kidObject = new GameObject[12];
		kidTransform = new Transform[12];

		Vector3 tempPosition = startPosition;
	
		// Stadium Creation
		for(int i = 0; i < 15; i++)
		{
			// Sections 7 and 14 are gates, so a gate comes round every half loop.
			if(i == 7 || i == 14) // spawn gate 
				stadiumObject[i] = Instantiate(gatePrefab, tempPosition, Quaternion.identity) as GameObject;
			else	// spawn stadium
				stadiumObject[i] = Instantiate(stadiumPrefab, tempPosition, Quaternion.identity) as GameObject;
			
			stadiumTransform[i] = stadiumObject[i].transform;
			tempPosition -= new Vector3(0, 0, 3.95f);  // offset the z value to fit sections end to end along z-axis
			stadiumObject[i].name = "Stadium " + i;
		}
	
		// Gantry Creation
		tempPosition = new Vector3(0, 5.5f, 52);

		for(int i = 0; i < 4; i++)	// 4 gantries in total, spawned every 4 sections (15 * 4)
		{
			gantryObject[i] = Instantiate(gantryPrefab, tempPosition, Quaternion.identity) as GameObject; // spawn
			gantryTransform[i] = gantryObject[i].transform;
			gantryTransform[i].Rotate(0f, 180f, 0); // rotate so end is facing player
			tempPosition -= new Vector3(0, 0, 13.95f); // space them equally
			gantryObject[i].name = "Gantry " + i;
		}
		
		// Collectable Creation
		for(int i = 0; i < 20; i++)
		{
			// spawn first puck, rest as collectables
			if(i == 0)
			{
				collectableObject[i] = Instantiate(puckPrefab, tempPosition, Quaternion.identity) as GameObject;
				collectableObject[i].name = "Puck " + i;
			}
			else
			{
				collectableObject[i] = Instantiate(stickPrefab, tempPosition, Quaternion.identity) as GameObject;
				collectableObject[i].name = "Collectable " + i;
			}
			
			collectableTransform[i] = collectableObject[i].transform;
			tempPosition -= new Vector3(0, 0, 13.95f);
		}
		
		// Cone Creation
		for(int i = 0; i < 30; i++)
		{
			// spawn cones
			coneObject[i] = Instantiate(conePrefab, tempPosition, Quaternion.identity) as GameObject;
			coneTransform[i] = coneObject[i].transform;
			coneTransform[i].Rotate(-90, 0, 0);
			// Every cone after the first also drops 1 in y from the one before, because the offset
			// subtracts -1 in y.
			tempPosition -= new Vector3(0, -1, 13.95f);
			coneObject[i].name = "Cone " + i;
		}

		// Enemy Creation
		for(int i = 0; i < 20; i++)
		{
			// spawn enemies
			enemyObject[i] = Instantiate(enemyPrefab, tempPosition, Quaternion.identity) as GameObject;
			enemyTransform[i] = enemyObject[i].transform;
			enemyTransform[i].Rotate(0, 180, 0);
			tempPosition -= new Vector3(0, 0, 13.95f);
			enemyObject[i].name = "Enemy";
		}

		// Kid Creation
		for(int i = 0; i < 12; i++)
		{
			// spawn kids
			kidObject[i] = Instantiate(kidPrefab, tempPosition, Quaternion.identity) as GameObject;
			kidTransform[i] = kidObject[i].transform;
			kidTransform[i].Rotate(0, 180, 0);
			tempPosition -= new Vector3(0, 0, 13.95f);
			kidObject[i].name = "Kid";
		}
		
		for(int i = 0; i < 4; i++)
		{
			// assign cone spawn locations. 
			switch(i)
			{
			// The four lane positions at z = 35. Every spawner indexes spawnerOccupied by the same
			// 0 to 3 index.
			case 0: spawnPosition[i] = new Vector3(-2, -0.5f, 35); break;
			case 1: spawnPosition[i] = new Vector3(-0.675f, -0.5f, 35); break;
			case 2: spawnPosition[i] = new Vector3(0.675f, -0.5f, 35); break;
			case 3: spawnPosition[i] = new Vector3(2, -0.5f, 35); break;
			}
		}
		
		// Section recycling runs 10 times a second. Collectables start after 3 s, 4 per second.
		// Obstacles run once per second.
		InvokeRepeating("CheckStadiumPosition", 0, 0.1f);
		InvokeRepeating("SpawnCollectables", 3, 0.25f);
		InvokeRepeating("SpawnObstacles", 0, 1);
		StartCoroutine("ChangeObstacleType");
	}
	
	void Update()
	{
		int i;

		// generic movement code
		for(i = 0; i < 15; i++)
			stadiumTransform[i].position -= (speed * Time.deltaTime);

		for(i = 0; i < 4; i++)
			gantryTransform[i].position -= (speed * Time.deltaTime);

		for(i = 0; i < 20; i++)
			collectableTransform[i].position -= (speed * Time.deltaTime);

		for(i = 0; i < 30; i++)
		{
			coneTransform[i].position -= (speed * Time.deltaTime);

			// Objects past z = -1000 are parked at z = -100 until a spawner places them again.
			if(coneTransform[i].position.z <= maxPosZ) // if they become out of reach, respawn behind scene transition area
				coneTransform[i].position = respawnPos;
		}

		for(i = 0; i < 20; i++)
		{
			enemyTransform[i].position -= (enemySpeed * Time.deltaTime);

			if(enemyTransform[i].position.z <= maxPosZ) // if they become out of reach, respawn behind scene transition area
				enemyTransform[i].position = respawnPos;
		}

		for(i = 0; i < 12; i++)
		{
			kidTransform[i].position -= (kidSpeed * Time.deltaTime);

			if(kidTransform[i].position.z <= maxPosZ) // if they become out of reach, respawn behind scene transition area
				kidTransform[i].position = respawnPos;
		}

		// Difficulty management
		if(difficultyCounter == 20)
		{
			speed = new Vector3(0, 0, 10);
			enemySpeed = new Vector3(0, 0, 20);
			kidSpeed = new Vector3(0, 0, 15);
		}
		else if(difficultyCounter == 40)
		{
			speed = new Vector3(0, 0, 12);
			kidSpeed = new Vector3(0, 0, 18);
			enemySpeed = new Vector3(0, 0, 24);
		}
		else if(difficultyCounter == 80)
		{
			speed = new Vector3(0, 0, 14);
			kidSpeed = new Vector3(0, 0, 21);
			enemySpeed = new Vector3(0, 0, 28);
		}
	}

	/// <summary>
	/// Recycles the section that has passed z = -4 by placing it 3.95 in front of the section with
	/// the next index, which makes the pool a ring walked downward.
	/// </summary>
	void CheckStadiumPosition() // creation and resetting of stadiums
	{
		int nextIndex = stadiumCounter + 1; // get a reference to the previous element so we can place next to it.

		if(nextIndex > 14)
			nextIndex = 0;

		if(stadiumTransform[stadiumCounter].position.z <= -4f) // need to reset
		{
			stadiumTransform[stadiumCounter].position = startPosition;	// reset to offscreen
			// This overwrites the startPosition set on the line above, so only this placement
			// counts.
			stadiumTransform[stadiumCounter].position = stadiumTransform[nextIndex].position + new Vector3(0, 0, 3.95f); // position ahead of last position
			stadiumCounter--;	// decrement counter to start over for next iteration

			// Counters 0, 4, 8 and 12 map to gantries 0 to 3 through the division below.
			if(stadiumCounter == 4 || stadiumCounter == 8 || stadiumCounter == 12 || stadiumCounter == 0) // reset Gantries every 4 section
			{
				int gantryIndex = stadiumCounter / 4; // need to go into [0] so divide by 4 to get right value
				Vector3 tempPosition = startPosition + new Vector3(0, 5.5f, 0); // set offscreen
				gantryTransform[gantryIndex].position = tempPosition; // place on gantry list, behind scene transition
			}
		}
		if(stadiumCounter < 0)
			stadiumCounter = 14; // restart counter
	}

	void SpawnCollectables()
	{
		// Index 0 is the puck and 1 to 19 are sticks. The stick cursor wraps from 19 back to 1, so
		// it never lands on the puck.
		int currentPosition = collectableToSpawn; // save our place in the array because we want to respawn that object at that specific location
		
		collectableToSpawn++;
		
		if(collectableToSpawn > 19)
			collectableToSpawn = 1;
		
		if(!puckRecentlySpawned) // 12.5% chance to spawn a puck, otherwise a stick (puckRecentlySpawned makes it so that pucks aren't too common
		{
			// One chance in 8 per call to place the puck. After that, pucks are blocked for 5 to
			// 19 s, because the int overload of Range excludes 20.
			int puckRoll = Random.Range(0, 8);
			if(puckRoll == 0)
			{
				collectableToSpawn = 0;
				puckRecentlySpawned = true;
				StartCoroutine(TimeSinceLastPuck());
			}
		}
		
		int spawnInt = Random.Range(0, 4);	// get random spawn position
		
		// In cone line mode (pattern 4) an occupied lane is accepted as it is, and the collectable
		// is lifted 1 unit to sit above the cone.
		while(spawnerOccupied[spawnInt] && (obstacleSpawnPattern != 4 && spawnCountSafety < 4)) // check if an obstacle is already spawned in that position, if so change
		{
			if(spawnInt >= 3) // make sure we don't go out of array bounds
			{
				spawnInt = 0;
				spawnCountSafety++;
			}
			else
			{
				spawnInt++;
				spawnCountSafety++;
			}
			
			// After more than 4 steps every lane has been tried, so the spawn is skipped.
			if(spawnCountSafety > 4) // checker is done
				break;
		}
		
		if(spawnCountSafety <= 4) // didn't get stuck on this spawner, we can spawn our thing now
		{
			spawnCountSafety = 0; // reset
			
			collectableTransform[collectableToSpawn].position = spawnPosition[spawnInt]; // spawn
			
			if(obstacleSpawnPattern == 4 && spawnerOccupied[spawnInt]) // if cone line pattern is active, set y position as one higher
				collectableTransform[collectableToSpawn].position += new Vector3(0, 1, 0);
			
			spawnerOccupied[spawnInt] = true; // let next function know this is being used
			// Lanes are cleared right after each placement, so occupancy only blocks spawns made
			// since the last collectable.
			ClearSpawners(); // clear last occupied spawners
			
			// Puts the cursor back on the sticks so the next spawn isn't the puck again.
			if(collectableToSpawn == 0) // if only pucks are available (when obstacleSpawnPattern == 4), we need to have an option for sticks
				collectableToSpawn = currentPosition;
			
		}
		else // got stuck
		{
			spawnCountSafety = 0;
		}
	}
	
	void SpawnObstacles()
	{
		if(changeObstacleMode) // get a different obstacle mode
		{
			int prevSpawnPattern = obstacleSpawnPattern; // save our place
			
			// Always picks a pattern different from the last one, so it never repeats twice in a
			// row.
			while(obstacleSpawnPattern == prevSpawnPattern) // so we don't play the same mode back to back, or in a row
				obstacleSpawnPattern = Random.Range(0, 6); // get new identifier
			
			changeObstacleMode = false;	// set our trigger back
			spawnEnemies = false;	// reset bool
			StartCoroutine("ChangeObstacleType");	// wait a bit and check to change again
		}
		
		switch(obstacleSpawnPattern) // run current obstacle mode
		{
		// The early exits in the patterns below stop the waiting ChangeObstacleType by name, so
		// only the timer started with the new pattern can end it.
		case 0: // no obstacle spawning
			if(difficultyCounter > 40)
			{
				StopCoroutine("ChangeObstacleType");	// no need to continue waiting, one possibility left, so change type
				changeObstacleMode = true; // change type
			}
			break;
		case 1: // single cone spawner
			// Only the single cone pattern raises difficulty while difficultyCounter is below 30.
			// Patterns 4 and 5 refuse to run until the count is past 20 and 40.
			if(difficultyCounter < 30)
			{
				difficultyCounter++; // increment counter when section appearance is enough
				int spawnInt = Random.Range(0, 4);
				
				if(spawnerOccupied[spawnInt]) // check if occupied, set new position if need be
				{
					// Tries only the next lane, so two occupied lanes in a row can still be
					// reused.
					if(spawnInt >= 3)
						spawnInt = 0;
					else
						spawnInt++;
				}
				
				coneTransform[coneToSpawn].position = spawnPosition[spawnInt]; // spawn cone
				spawnerOccupied[spawnInt] = true;
				coneToSpawn++; // increment counter
				
				if(coneToSpawn >= 30)
					coneToSpawn = 0; // reset counter
			}
			else if(difficultyCounter >= 80)
			{
				// Starts a new burst every second for as long as this pattern lasts, and bursts
				// can overlap.
				StartCoroutine(SingleConeSpawner()); // spawn a bunch of cones, and reset counter
			}
			else
			{
				changeObstacleMode = true;
				StopCoroutine("ChangeObstacleType");
			}
			break;
		case 2: // cone spawner (more than one)
			difficultyCounter++; // always will have object, can increment here
			// Places 2 or 3 cones, since Range(2, 4) excludes 4.
			int coneCount = Random.Range(2, 4); // always want to have a random number of cones spawning, so do it without subfunction
			
			for(int i = 0; i < coneCount; i++)
			{
				int spawnInt = Random.Range(0, 4); // get random place
				
				while(spawnerOccupied[spawnInt] && spawnCountSafety < 4)  // check if occupied
				{
					if(spawnInt >= 3) // check bounds
					{
						spawnInt = 0;
						spawnCountSafety++;
					}
					else// next
					{
						spawnInt++;
						spawnCountSafety++;
					}
					
					if(spawnCountSafety >= 4) // break at 4 so cones don't get stuck
						break;
				}
				
				if(spawnCountSafety < 4) // didn't get stuck, spawn cone
				{
					spawnCountSafety = 0; // reset counter
					spawnerOccupied[spawnInt] = true;
					coneTransform[coneToSpawn].position = spawnPosition[spawnInt];
					coneToSpawn++;
					
					if(coneToSpawn >= 30)
						coneToSpawn = 0;
				}
				else // kinda wanna end function, but other objects need to use
					spawnCountSafety = 0;
			}
			break;
		case 3: // enemy spawner (single, and continuous)
			difficultyCounter++;
			// spawnEnemies starts false and is cleared on every mode change, so each enemy phase
			// first waits 3 to 4 s in EnemySpawnTransition.
			if(spawnEnemies && (difficultyCounter < 80)) // enemies can spawn, start function
			{
				int enemyCount = Random.Range(2, 4); // get number of enemies to spawn
				
				for(int i = 0; i < enemyCount; i++)
				{
					int spawnInt = Random.Range(0, 4); // get random position
					
					while(spawnerOccupied[spawnInt] && spawnCountSafety < 4) // check if occupied
					{
						if(spawnInt >= 3) // check bounds
						{
							spawnInt = 0;
							spawnCountSafety++;
						}
						else // next
						{
							spawnInt++;
							spawnCountSafety++;
						}
						
						if(spawnCountSafety >= 4) // break so enemies don't get stuck
							break;
					}
					
					if(spawnCountSafety < 4) // none stuck, spawn enemies
					{
						spawnCountSafety = 0;
						spawnerOccupied[spawnInt] = true;
						enemyTransform[enemyToSpawn].position = spawnPosition[spawnInt];
						enemyToSpawn++;
						
						if(enemyToSpawn >= 20)
							enemyToSpawn = 0;
					}
					else
						spawnCountSafety = 0; // just in case enemies do hit, don't want to continue function just yet
				}
			}
			else if(difficultyCounter >= 80) // difficult level, start random enemy spawner
			{
				StartCoroutine(EnemyRandomSpawner());
			}
			else // wait for animation to complete, then change mode. No need to constantly run the coroutine, so bool check it
			{
				if(!spawnEnemiesInTransition)
				{
					StartCoroutine(EnemySpawnTransition()); // simulate waiting for animation
					spawnEnemiesInTransition = true;
				}
			}
			break;
		case 4: // cone line spawner
			// Fills all four lanes at once; the collectable spawner treats this pattern as a
			// special case.
			if(difficultyCounter > 20) // guaranteed to spawn, start function
			{
				for(int i = 0; i < 4; i++)
				{
					spawnerOccupied[i] = true;
					coneTransform[coneToSpawn].position = spawnPosition[i];
					coneToSpawn++;
					
					if(coneToSpawn >= 30)
						coneToSpawn = 0;
				}
				
				// Above 80, a second full line follows 0.2 s later.
				if(difficultyCounter > 80) // if difficulty is high, spawn pucks over obstacles (in sPCollectables)
				{
					StartCoroutine(LineConeSpawner());
				}
			}
			else // not difficult enough
			{
				StopCoroutine("ChangeObstacleType");
				changeObstacleMode = true;
			}
			break;
		case 5: // kid spawner
			if(difficultyCounter > 40) // again, guranteed to spawn
			{
				difficultyCounter++;
				if(spawnEnemies) // enemies can spawn, spawn kids
				{
					StartCoroutine(KidSpawner());
				}
				else // wait and run animation again, no need to run coroutine constantly, so check it
				{
					if(!spawnEnemiesInTransition)
					{
						StartCoroutine(EnemySpawnTransition());
						spawnEnemiesInTransition = true;
					}
				}
			}
			else
			{
				StopCoroutine("ChangeObstacleType");
				changeObstacleMode = true;
			}
			break;
		}
	}


	#region coroutines
	/// <summary>
	/// Second row of four cones, 0.2 s after the first.
	/// </summary>
	IEnumerator LineConeSpawner() // should be self explanitory
	{
		yield return new WaitForSeconds(0.2f);
		
		for(int i = 0; i < 4; i++)
		{
			spawnerOccupied[i] = true;
			coneTransform[coneToSpawn].position = spawnPosition[i];
			coneToSpawn++;
			
			if(coneToSpawn >= 30)
				coneToSpawn = 0;
		}
	}

	IEnumerator SingleConeSpawner()
	{
		int spotToOccupy = Random.Range(0, 4);	// start on spot
		int spawnPattern = Random.Range(0, 3);	// 3 spawn pattern choices
		
		// The cone count decides how long the burst lasts at 0.1 s per cone: 4 cones take 0.4 s,
		// 12 take 1.2 s.
		if(difficultyCounter < 50) // really important to place the right amount of cones here, this will control the deltas between them
			spawnDifficulty = 4;
		else if(difficultyCounter < 200)
			spawnDifficulty = 8;
		else
			spawnDifficulty = 12;
		
		for(int i = 0; i < spawnDifficulty; i++)
		{
			// set position
			coneTransform[coneToSpawn].position = spawnPosition[spotToOccupy];
			spawnerOccupied[spotToOccupy] = true;
			coneToSpawn++;
			
			if(coneToSpawn >= 30)
				coneToSpawn = 0;
			
			switch(spawnPattern) // spawn pattern selection (none are really too memorable right now, but what can you do)
			{
			case 0: // left to right, easy as it gets
				spotToOccupy++;
				
				if(spotToOccupy > 3)
					spotToOccupy = 0;
				
				break;
			case 1: // wavy, first place, skills last most of the time (possibility to increase diff here)
				// Steps over one lane: 0 goes to 2 and then wraps to 0, 1 goes to 3 and then to 1.
				// Each start stays on one pair of lanes.
				spotToOccupy += 2;
				
				if(spotToOccupy == 4)
					spotToOccupy = 0;
				else if(spotToOccupy >= 5)
					spotToOccupy = 1;
				
				break;
			case 2: // completely random, dont know where they can go
				
				spotToOccupy = Random.Range(0, 4);
				
				break;
			}
			
			yield return new WaitForSeconds(0.1f);
		}
	}

	IEnumerator EnemyRandomSpawner() // same as above coroutine
	{
		int spotToOccupy = Random.Range(0, 4);
		int spawnPattern = Random.Range(0, 3);
		
		// Enemy bursts have 4, 8 or 10 enemies, 0.3 s apart below 240 and 0.2 s apart from there
		// on.
		if(difficultyCounter < 80)
			spawnDifficulty = 4;
		else if(difficultyCounter < 240)
			spawnDifficulty = 8;
		else
			spawnDifficulty = 10;
		
		for(int i = 0; i < spawnDifficulty; i++)
		{
			enemyTransform[enemyToSpawn].position = spawnPosition[spotToOccupy];
			spawnerOccupied[spotToOccupy] = true;
			enemyToSpawn++;
			
			if(enemyToSpawn >= 20)
				enemyToSpawn = 0;
			
			switch(spawnPattern)
			{
			case 0:
				spotToOccupy++;
				
				if(spotToOccupy > 3)
					spotToOccupy = 0;
				
				break;
			case 1:
				spotToOccupy += 2;
				
				if(spotToOccupy == 4)
					spotToOccupy = 0;
				else if(spotToOccupy >= 5)
					spotToOccupy = 1;
				
				break;
			case 2:
				
				spotToOccupy = Random.Range(0, 4);
				
				if(spotToOccupy > 3)
					spotToOccupy = 0;
				
				break;
			}
			
			if(difficultyCounter < 240) // current "real" versions spawn speeds, higher the difficulty the easier to spawn them (delta still the same)
				yield return new WaitForSeconds(0.3f);
			else
				yield return new WaitForSeconds(0.2f);
			
		}
	}

	IEnumerator KidSpawner() // again similar to above, only random (no patterns)
	{
		if(difficultyCounter < 80) // even though it isn't set, just controls spawn speed
			spawnDifficulty = 3;
		else
			spawnDifficulty = 6;
		
		int lastOccupiedSpot = 0;
		
		for(int i = 0; i < spawnDifficulty; i++)
		{
			int randomSpawner = Random.Range(0, 4);
			
			// Also skips the lane the last kid used, so two kids in a row never share a lane
			// unless every lane was tried.
			while((spawnerOccupied[randomSpawner] && spawnCountSafety < 4) || (randomSpawner == lastOccupiedSpot && spawnCountSafety < 4))
			{
				if(randomSpawner >= 3)
				{
					randomSpawner = 0;
					spawnCountSafety++;
				}
				else
				{
					randomSpawner++;
					spawnCountSafety++;
				}
				
				if(spawnCountSafety >= 4)
					break;
			}
			
			if(spawnCountSafety < 4)
			{
				spawnCountSafety = 0;
				spawnerOccupied[randomSpawner] = true;
				lastOccupiedSpot = randomSpawner; // no reason to spawn kids on top of each other, this will help
				// Kids sit 0.2 lower than the lane position.
				kidTransform[kidToSpawn].position = spawnPosition[randomSpawner] - new Vector3(0, 0.2f, 0);
				kidToSpawn++;
				
				if(kidToSpawn >= 12)
					kidToSpawn = 0;
				
				if(difficultyCounter < 20)
					yield return new WaitForSeconds(Random.Range(0.1f, 0.3f));
				else if(difficultyCounter >= 20 && difficultyCounter < 80)
					yield return new WaitForSeconds(Random.Range(0.1f, 0.2f));
				else if(difficultyCounter >= 80)
					yield return new WaitForSeconds(Random.Range(0.05f, 0.15f));
			}
			else
			{
				spawnCountSafety = 0;
			}
		}
	}
	#endregion

	#region Timing Coroutines
	IEnumerator TimeSinceLastPuck()
	{
		// The int overload of Range excludes 20, so the wait is 5 to 19 whole seconds.
		yield return new WaitForSeconds(Random.Range(5,20));
		puckRecentlySpawned = false;
	}

	/// <summary>
	/// Asks for a new obstacle pattern after 10 to 20 s; SpawnObstacles restarts this timer after
	/// each change.
	/// </summary>
	IEnumerator ChangeObstacleType()
	{
		float randWaitTime = Random.Range(10.0f, 20.0f);
		yield return new WaitForSeconds(randWaitTime);
		changeObstacleMode = true;
	}

	IEnumerator EnemySpawnTransition()
	{
		if(difficultyCounter < 30)
			yield return new WaitForSeconds(4.0f);
		else
			yield return new WaitForSeconds(3.0f);
		
		
		spawnEnemies = true;
		spawnEnemiesInTransition = false; // set back to false for next instance
	}
	#endregion

	/// <summary>
	/// Clears every lane at once, so occupancy only lasts until the next collectable spawn.
	/// </summary>
	void ClearSpawners() // almost every function has a place at the beginning that clears this, but this is a general rule
	{
		spawnerOccupied[0] = false;
		spawnerOccupied[1] = false;
		spawnerOccupied[2] = false;
		spawnerOccupied[3] = false;
	}
}
