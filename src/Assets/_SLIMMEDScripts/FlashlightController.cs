/*
 * Turns the attached light into a timed flash: while Fire1 is held, the light jumps to intensity 6
 * for 0.2 seconds and then goes dark, and another flash is allowed only FlashRate (1 second) after
 * the previous one started.
 */
using UnityEngine;

public class FlashlightController : MonoBehaviour {

	private float				FlashIntensity;
	private float				NextTimeFlash;
	private float				NextTimeFlashOff;
	private float				FlashRate;
	private bool				FlashOn;
	private GameRulesController MyGameRulesController;

	// Use this for initialization
	private void Awake () {
		MyGameRulesController  = FindObjectOfType(typeof(GameRulesController)) as GameRulesController;
		light.intensity 			= 0;
		FlashIntensity				= 6.0f;
		FlashRate					= 1.0f;
		// The first flash is held back until one second after the object wakes.
		NextTimeFlash 				= Time.time + 1.0f;
		FlashOn						= false;

	}
	
	// Update is called once per frame
	private void Update () {
		if (Input.GetButton("Fire1") && (Time.time >= NextTimeFlash) && !(FlashOn))    {
			light.intensity 	= FlashIntensity;
			FlashOn				= true;
			NextTimeFlashOff 	= Time.time + 0.2f;
			
			CheckHitGhost();
			NextTimeFlash 		= Time.time + FlashRate;
		}
		if ((FlashOn) && (Time.time >= NextTimeFlashOff)) {
			light.intensity 	= 0.0f;
			FlashOn				= false;
		}
		
	}

	private void CheckHitGhost() {
	}
}
