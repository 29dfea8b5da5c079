using UnityEngine;

public class StickRotate : MonoBehaviour {

	Transform myTransform;
	Vector3 Speed = new Vector3(0, 500, 0);


	void Start()
	{
		myTransform = transform;
	}
	
	void Update () {
		// Vector3.up is not scaled by deltaTime, so the stick turns 500 degrees per second plus
		// one extra degree per frame.
		myTransform.Rotate(Vector3.up + Speed * Time.deltaTime);
	}
}
