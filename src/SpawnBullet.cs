/*
 * Fire instantiates the PuckProjectile prefab loaded from Resources; Start needs a parent
 * transform carrying an Animator.
 */
using UnityEngine;

public class SpawnBullet : MonoBehaviour {
	
	public static GameObject[] bulletArray = new GameObject[100];
	Animator anim;
	
	AnimatorStateInfo currentBaseState;
	
	void Start()
	{
		anim = transform.parent.GetComponent<Animator>();
	}
	
	void FixedUpdate()
	{
	}
	
	void Fire()
	{
		Instantiate(Resources.Load("Prefabs/Projectiles/PuckProjectile"));	// instantiate Puck
	}
}
