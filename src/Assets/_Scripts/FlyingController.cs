/*
 * Turns input into movement and firing for the FlyingPerformer in the scene. Each physics step,
 * the horizontal and vertical axes become a damped step in the X/Z plane. Each frame, a held Fire1
 * asks the performer to shoot, and the performer applies its own rate limit.
 */
using UnityEngine;

public class FlyingController : MonoBehaviour {
	
	// **** Constant Values ****
	private const 	float	 		directionXDamping = 0.6f;
	private const 	float	 		directionYDamping = 0.6f;
	private const 	float	 		directionZDamping = 0.6f;
		
	private Vector3	 			directionVector;
	private float	 			directionLength;
	
	
	private FlyingPerformer PlayerPerformer;	

		
	
	// Use this for initialization
	private void Awake () {
		PlayerPerformer = FindObjectOfType(typeof(FlyingPerformer)) as FlyingPerformer;
	}
	
	// Called once per physics step
	private void FixedUpdate () {
		// calculate direction
		directionVector.x = Input.GetAxis("Horizontal");
		directionVector.y = 0.0f;
		directionVector.z = Input.GetAxis("Vertical");
		if (directionVector != Vector3.zero) {
			directionLength = directionVector.magnitude;
			directionVector = directionVector / directionLength;
			directionLength = Mathf.Min(1, directionLength);
			// The clamped length is squared, so a half-pushed axis (0.5) moves only 0.25 × 0.6 =
			// 0.15 per step, while full diagonal input ends at length 0.6.
			directionLength = directionLength * directionLength;
			directionVector = directionVector * directionLength;
			
			directionVector.x = directionVector.x * directionXDamping;
			directionVector.y = directionVector.y * directionYDamping;
			directionVector.z = directionVector.z * directionZDamping;
			
			PlayerPerformer.MovePlayer(directionVector);
		}
		
	}


	
	// Update is called once per frame
	private void Update () {			
		if (Input.GetButton("Fire1") ) { // left mouse button
			PlayerPerformer.ShootGun();
		}
	}
}
