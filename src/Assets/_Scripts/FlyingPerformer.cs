/*
 * Carries out the player actions requested by FlyingController. Movement is applied as a local
 * translation, and only while the player is alive. Shooting spawns a FireballBullet at the
 * player's position and rotation, at most once every 0.125 seconds.
 */
using UnityEngine;

public class FlyingPerformer : MonoBehaviour {

	// **** Constant Values ****
	private const float 				FireRateFireball = 0.125f;
	
	// Enums, Structs, PublicVars
	private enum PlayerState			{Alive, Dying};
	private PlayerState					MyPlayerState;
	
		
	private float 						NextShootTime;

	private int							ActDamage;
	
	public  Transform		 			FireballBullet;
	public	Transform					Exposion01;
		
	private GameConstants				MyGameConstants;
	private GameRulesController			MyGameRulesController;
	
	// Use this for initialization
	private void Awake () {
		MyGameConstants 	   = FindObjectOfType(typeof(GameConstants)) as GameConstants;
		MyGameRulesController  = FindObjectOfType(typeof(GameRulesController)) as GameRulesController;
		// Seeding the next shot time here stops a fireball from firing within 0.125 seconds of
		// creation.
		NextShootTime 		   = Time.time + FireRateFireball;
		MyPlayerState   	   = PlayerState.Alive;
	}
	
	// Update is called once per frame
	private void Update () {
	}
	
	private void FixedUpdate () {
		if (MyPlayerState == PlayerState.Dying) {
			MovePlayerDying();
		}
	}

	
	
	public void MovePlayer(Vector3 directionVector) {
		if (MyPlayerState == PlayerState.Alive) {
			MovePlayerAlive(directionVector);
		}
	}
	
	private void MovePlayerAlive(Vector3 directionVector) {
		transform.Translate(directionVector);
	}
	
	private void MovePlayerDying() {
		// nothing, could do a higher movement returning
	}

	public void ShootGun() {
		ShootFireball();
	}


	private void ShootFireball() {
		if (Time.time > NextShootTime) {
			Instantiate(FireballBullet, transform.position, transform.rotation);
			NextShootTime = Time.time + FireRateFireball;
		}
	}
	
	private void DestroyPlayer() {
		// Unity delays the actual destruction until the end of the frame, so the flag below is
		// still cleared after this call.
		Destroy(gameObject);
		MyGameRulesController.PlayerActive = false;
	}
	
	private void OnTriggerEnter(Collider TheCollider) {
		
	}	
}
