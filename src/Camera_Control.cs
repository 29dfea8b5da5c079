using UnityEngine;

//Basic camera, moves smoothly toward a fixed camera position

public class Camera_Control : MonoBehaviour {
		
		private Transform cameraPosition;
		private Transform characterPosition;
		public float smooth = 10.0f;
		
		void Start ()
		{
				// Needs an object named "CamPos" in the scene, or Update fails on a null
				// transform.
				cameraPosition = GameObject.Find ("CamPos").transform;
				//Fade camera in
				CameraFade.StartAlphaFade (Color.white, true, 5f);
		}
		
		void Update ()
		{
				// Lerp by deltaTime*smooth closes a share of the gap each frame; at 60 fps and
				// smooth 10 that is about a sixth per frame.
				transform.position = Vector3.Lerp (transform.position, cameraPosition.position, Time.deltaTime * smooth);
		}
}
