/*
 * Tracks a spawned flag set by messages and sends it back to whichever object asks for it.
 */
using UnityEngine;

public class CheckIfSpawned : MonoBehaviour
{
	public bool spawned;

	void unspawn()
	{
		spawned = false;
	}

	void spawning()
	{
		spawned = true;
	}

	void ReceiveSpawned(GameObject myObject)
	{
		myObject.SendMessage("ReceivedSpawned", spawned);
	}
}
