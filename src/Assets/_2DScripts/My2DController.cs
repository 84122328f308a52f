/*
 * Reads the horizontal and vertical input axes each physics step, shapes them into a damped
 * movement vector in the X/Y plane and hands it to the My2DPlayerPerformer found in the scene;
 * nothing is sent while both axes are at rest.
 */
using UnityEngine;

public class My2DController : MonoBehaviour {
	
	// **** Constant Values ****
	private const 	float	 		directionXDamping = 0.6f;
	private const 	float	 		directionYDamping = 0.6f;
		
	private Vector3	 			directionVector;
	private float	 			directionLength;
	
	
	private My2DPlayerPerformer PlayerPerformer;	

		
	
	// Use this for initialization
	private void Awake () {
		PlayerPerformer = FindObjectOfType(typeof(My2DPlayerPerformer)) as My2DPlayerPerformer;
	}
	
	// Called once per physics step
	private void FixedUpdate () {
		// calculate direction
		directionVector.x = Input.GetAxis("Horizontal");
		directionVector.z = 0.0f;
		// Vertical input is negated, so pushing up gives a negative Y step.
		directionVector.y = Input.GetAxis("Vertical") * -1.0f;
		if (directionVector != Vector3.zero) {
			directionLength = directionVector.magnitude;
			directionVector = directionVector / directionLength;
			directionLength = Mathf.Min(1, directionLength);
			// Squaring the clamped length softens small inputs: a half-pushed axis (0.5, 0) gives
			// length 0.25 and, after damping, a step of 0.15, while a full diagonal (1, 1) keeps
			// length 1 and becomes about (0.42, -0.42).
			directionLength = directionLength * directionLength;
			directionVector = directionVector * directionLength;
			
			directionVector.x = directionVector.x * directionXDamping;
			directionVector.y = directionVector.y * directionYDamping;
			
			PlayerPerformer.MovePlayer(directionVector);
		}
		
	}


	
	// Update is called once per frame
	private void Update () {			
		if (Input.GetButton("Fire1") ) { // left mouse button
		}
	}
}
