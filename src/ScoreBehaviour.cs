/*
 * Floats the object up 0.03 units per frame; MotionTimer, once started, parks it at x=-100 after
 * one second.
 */
using UnityEngine;

public class ScoreBehaviour : MonoBehaviour
{
	Transform myTransform;
	GameObject myObject;

	void Start()
	{
		myTransform = transform;
	}

	void Update()
	{
		myTransform.position += Vector3.up * 0.03f;
	}

	System.Collections.IEnumerator MotionTimer()
	{
		yield return new WaitForSeconds(1.0f);
		myTransform.position = new Vector3(-100.0f, 0f, 0f);
		myObject.active = false;
	}
}
