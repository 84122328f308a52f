/*
 * Watches the player body for the events that end or advance a level and reports them by writing
 * GameRulesController's phase. Falling below Y = -40 marks the player as dying, and touching the
 * object named by GameConstants.GoalCubeName requests a level-up. It also starts the scene with
 * black ambient light and brightens it gradually once the player is below Y = 5.5.
 */
using UnityEngine;

public class FPCAdditional : MonoBehaviour {

	private GameRulesController MyGameRulesController;
	private GameConstants		MyGameConstants;
	private Vector3				TempPosition;
	private Vector3				OldPosition;
	private bool				OldPositionTaken;
	private bool				HasTriggered;
	private Color				AmbientLightColor;

	// Use this for initialization
	private void Awake () {
		MyGameConstants 	   = FindObjectOfType(typeof(GameConstants)) as GameConstants;
		MyGameRulesController  = FindObjectOfType(typeof(GameRulesController)) as GameRulesController;
		OldPositionTaken = false;
		HasTriggered	 = false;
		AmbientLightColor.r = 0.0f;
		AmbientLightColor.g = 0.0f;
		AmbientLightColor.b = 0.0f;
		AmbientLightColor.a = 1.0f;
		RenderSettings.ambientLight = AmbientLightColor;
	}
	
	// Update is called once per frame
	private void Update () {
		TempPosition = transform.position;
		TempPosition.y = TempPosition.y + 0.6f;

		// First calculate the direction
		if (OldPositionTaken) {
			TempPosition = transform.position - OldPosition;

		}
		OldPosition = transform.position;
		OldPositionTaken = true;
		
		if (transform.position.y < -40.0f) {
			MyGameRulesController.MyGameRulePhase = GameRulesController.GameRulePhase.GameRulePhaseDying;
		}		
	}

	private void FixedUpdate () {
		
		// Each physics step adds 0.02 to an even grey, so starting from black it takes about five
		// steps to reach roughly the 0.1 cap.
		if (transform.position.y < 5.5f && AmbientLightColor.r < 0.1f) {
			AmbientLightColor.r = AmbientLightColor.r + 0.02f;
			AmbientLightColor.g = AmbientLightColor.r;
			AmbientLightColor.b = AmbientLightColor.r;
			RenderSettings.ambientLight = AmbientLightColor;
		}

	}

	private void OnTriggerEnter(Collider TheCollider) {
		if ( (TheCollider.gameObject.name == MyGameConstants.GoalCubeName) && (!HasTriggered) ) {
			MyGameRulesController.MyGameRulePhase = GameRulesController.GameRulePhase.GameRulePhasePlayLevelUp;
			// HasTriggered stops a goal that is touched again from raising the level-up phase a
			// second time for this instance.
			HasTriggered = true;	
		}
	}
	
}
