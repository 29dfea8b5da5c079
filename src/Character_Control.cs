/*
 * Controls a skater confined to x between -2 and 2. While not paused, Mouse X slides it sideways
 * and horizontal input records an Actions value. Each frame it then reads the base-layer animator
 * state to set or clear the Jump, Shoot and Hit bools, and sizes the capsule from the animator's
 * ColliderHeight float. Death disables this controller and fades to the GameOver scene.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Rigidbody))]

public class Character_Control : MonoBehaviour {
		
		public enum Actions : byte
		{
				NONE,
				LEFT,
				RIGHT,
				JUMP,
				DUCK,
				SHOOT
		}
		
		public float smooth = 10.0f;
		public bool moveLeft;
		public bool moveMid;
		public bool moveRight;
		public bool isMoving;
		
		private float widthOfFreedom = 2.0f;
		
		private int PuckCount;
		
		private Vector3 positionLeft;
		private Vector3 positionMid = Vector3.zero;
		private Vector3 positionRight;
		
		private GameObject Shoot;
		private Actions ACTIONS;
		private Animator anim;
		private AnimatorStateInfo currentBaseState;
		private CapsuleCollider col;
		
		//Animation states
		private static int skateState = Animator.StringToHash ("Base Layer.Skate");
		private static int jumpState = Animator.StringToHash ("Base Layer.Jump");
		private static int stumbleState = Animator.StringToHash ("Base Layer.Stumble");
		private static int shootState = Animator.StringToHash ("Base Layer.Shoot");
		protected bool paused;
		
		private void OnPauseGame()
		{
				paused = true;
		}

		private void OnResumeGame()
		{
				paused = false;
		}
		
		void Start ()
		{						
				// With the default widthOfFreedom of 2.0, the edge positions are (-2, -1, 0) and
				// (2, -1, 0).
				positionLeft = new Vector3 (-widthOfFreedom, -1.0f, 0f);
				positionRight = new Vector3 (widthOfFreedom, -1.0f, 0f);
				// Kinematic with gravity off, so position changes come only from the Translate and
				// position writes in Update.
				rigidbody.useGravity = false;
				rigidbody.isKinematic = true;
				anim = GetComponent<Animator> ();
				col = GetComponent<CapsuleCollider> ();
		}
		
		void Update ()
		{
				currentBaseState = anim.GetCurrentAnimatorStateInfo (0);

				// Pausing stops only input-driven movement; the animation block below still runs.
				if (!paused)
				{
						float move = Input.GetAxis ("Horizontal");
						float look = Input.GetAxis ("Mouse X");
					
					// Horizontal input between -0.1 and 0.1 counts as still; for example, -0.05
					// calls ActionStill.
					if (move < -0.1)
					{
							ActionLeft ();
					
					}
					else if (move >= 0.1)
					{
							ActionRight ();
					}
					else
					{
							ActionStill ();
					}
					
					if (Input.GetButton ("Jump"))
					{
							ActionJump ();
					}
					// A step of look/10 can overshoot an edge, so the checks below snap back. For
					// example, x = 1.95 with look = 1 becomes 2.05 and is reset to positionRight,
					// which also sets y to -1 and z to 0.
					if (transform.position.x >= positionLeft.x)
					{
						
							if (transform.position.x <= positionRight.x)
							{
									transform.Translate (look / 10, 0f, 0f, Space.World);
							}
					}
					if (transform.position.x <= positionLeft.x)
					{
							transform.position = positionLeft;
						
					}
					if (transform.position.x >= positionRight.x)
					{
							transform.position = positionRight;
						
					}
				}
		
				//Animation control
		
				//Skate state, status quo. Jump can be used, shooting allowed when pucks are left
				if (currentBaseState.nameHash == skateState) {
						if (Input.GetButton ("Jump"))
						{
								anim.SetBool ("Jump", true);
						}
						if (Input.GetButtonDown ("Fire1"))
						{
								// SendMessage runs receivers synchronously, so a GetPucks handler
								// that calls SetPuckCount updates PuckCount before the check
								// below.
								gameObject.SendMessage ("GetPucks");
								if (PuckCount > 0)
								{
										anim.SetBool ("Shoot", true);
								}
						}
				}
		
				//Jump state, must complete jump sequence, no other animations until complete
				else if (currentBaseState.nameHash == jumpState)
				{
						// Each bool is cleared only after the transition into its state has
						// finished; Hit and Shoot below follow the same pattern.
						if (!anim.IsInTransition (0))
						{
								anim.SetBool ("Jump", false);
						}
				}
		
				//Hit state, must complete hit sequence, no other animations until complete
				else if (currentBaseState.nameHash == stumbleState)
				{
						if (!anim.IsInTransition (0))
						{
								anim.SetBool ("Hit", false);
						}
				}
		
				//Shoot sate, must complete shoot sequence, jump allowed while shooting
				else if (currentBaseState.nameHash == shootState)
				{
					
						if (!anim.IsInTransition (0))
						{
								anim.SetBool ("Shoot", false);
								if (Input.GetButton ("Jump"))
								{
										anim.SetBool ("Jump", true);
								}

						}
				}
		
				// Runs every frame regardless of state, keeping the capsule height in step with
				// the animator's ColliderHeight float.
				col.height = anim.GetFloat ("ColliderHeight");
		
		}
		
		void ActionLeft ()
		{
				ACTIONS = Actions.LEFT;
		}
		
		void ActionRight ()
		{
				ACTIONS = Actions.RIGHT;
		}
		
		void ActionJump ()
		{
				ACTIONS = Actions.JUMP;
		}
		
		void ActionDuck ()
		{
				ACTIONS = Actions.DUCK;
		}
		
		void ActionShoot ()
		{
				ACTIONS = Actions.SHOOT;
		}
		
		/// <summary>
		/// Sets NONE only within 0.1 of the middle or within 0.01 of either edge; elsewhere ACTIONS
		/// keeps its previous value.
		/// </summary>
		void ActionStill ()
		{
				if (transform.position.x >= (positionMid.x - 0.1f))
				{
						if (transform.position.x <= (positionMid.x + 0.1f))
						{
								ACTIONS = Actions.NONE;
								return;
						}
				}
				if (transform.position.x <= (positionLeft.x + 0.01f))
				{
						ACTIONS = Actions.NONE;
				}
				else if (transform.position.x >= (positionRight.x - 0.01f))
				{
						ACTIONS = Actions.NONE;
				}
		}
		
		void OnTriggerEnter (Collider other)
		{
				if (other.tag == "Obstacle")
				{
						anim.SetBool ("Hit", true);
				}
		}
		
		void Death ()
		{
				gameObject.GetComponent <Character_Control> ().enabled = false;
				// The scene load runs in the fade's completion callback, after this controller has
				// been disabled.
				CameraFade.StartAlphaFade (Color.white, false, 3f, 1f, () => {
			Application.LoadLevel ("GameOver");
		});		
		}
		
		void SetPuckCount (int pucks)
		{
				PuckCount = pucks;
		}
		
}
