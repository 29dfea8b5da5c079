using UnityEngine;

public class StickRotate : MonoBehaviour {

	Transform myTransform;
	Vector3 Speed = new Vector3(0, 500, 0);


	void Start()
	{
		myTransform = transform;
	}
	
	void Update () {
		// Turns 500 degrees per second at any frame rate.
		myTransform.Rotate(Speed * Time.deltaTime);
	}
}
