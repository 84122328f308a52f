/*
 * Provides the intro stage for GameController. StartIntro arms it, and the next physics step runs
 * DoInit and then PlayIntro. PlayIntro marks the intro finished at once, so GameController moves
 * on to the title in its following Update.
 */
using UnityEngine;

public class IntroController : MonoBehaviour {

	public bool			IsActive;
	public bool			HasFinished;
	private	bool		MustInitialize;
	private float		IntroRunningTime;
	private float		IntroStopTime;
	private Transform	MyCameraInstance;
	public Transform	IntroCamera;
	private GameRulesController MyGameRulesController;

	// Use this for initialization
	private void Awake () {
		MyGameRulesController 			   = FindObjectOfType(typeof(GameRulesController)) as GameRulesController;
		IsActive = false;
		HasFinished = false;
	}
	

	// Called once per physics step
	private void FixedUpdate () {
		if (MustInitialize) {
			DoInit();
		}
		if (IsActive) {
			PlayIntro();
		}
	}
		
	private void DoInit() {
		IntroRunningTime 	= 0.0f;
		IntroStopTime 		= Time.time + IntroRunningTime;
		MustInitialize		= false;
	}
	
	private void PlayIntro() {
		HasFinished = true;
	}
	
	public void StartIntro() {
		IsActive			= true;
		HasFinished			= false;
		MustInitialize		= true;
	}
	
	public void StopIntro() {
		IsActive			= false;
	}
}
