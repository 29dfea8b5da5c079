/*
 * Turns trigger contacts into Animator bools: an object named JumpTrigger holds JumpDown true
 * until the trigger is exited, and an Obstacle-tagged collider sets Hit.
 */
using UnityEngine;

public class AnimTriggers : MonoBehaviour {
		
		private Animator animator;
		
		//Used for collision detection
		private static int Hit = Animator.StringToHash("Base Layer.Hit"); 
		private AnimatorStateInfo CurrentState;
		
		void Start ()
		{
				animator = GetComponent<Animator> ();
		}
		
		void Update ()
		{
				CurrentState = animator.GetCurrentAnimatorStateInfo (0);
				// Hit is cleared once the base layer reaches the Hit state, so the bool does not
				// stay true after the hit animation has started.
				if (CurrentState.nameHash == Hit) {
						animator.SetBool ("Hit", false);
				}
		}
	
		void OnTriggerEnter (Collider col)
		{
				//Jump trigger
				if (col.gameObject.name == "JumpTrigger") {
						animator.SetBool ("JumpDown", true);
				}
				//Collsion with obstacles
				else if (col.tag == "Obstacle") {
						animator.SetBool ("Hit", true);
						print ("HitDetected");
				}
		}
		
		void OnTriggerExit (Collider col)
		{
				//Back to the skate state from jump
				if (col.gameObject.name == "JumpTrigger") {
						animator.SetBool ("JumpDown", false);
				}
		}
}
