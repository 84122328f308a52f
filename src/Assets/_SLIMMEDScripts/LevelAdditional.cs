/*
 * Lives on spawned level objects and destroys its own object when the rules stop running or when
 * they enter the kill-old-level phase. In the latter case it first moves the phase on to the
 * reset-after-level-up step, which GameRulesController waits for before it spawns the next level.
 */
using UnityEngine;

public class LevelAdditional : MonoBehaviour {

	private GameRulesController MyGameRulesController;
	private GameConstants		MyGameConstants;

	// Use this for initialization
	private void Awake () {
		MyGameConstants 	   = FindObjectOfType(typeof(GameConstants)) as GameConstants;
		MyGameRulesController  = FindObjectOfType(typeof(GameRulesController)) as GameRulesController;
	}
	
	// Update is called once per frame
	private void Update () {

	if ( (MyGameRulesController.MyGameRuleState != GameRulesController.GameRuleState.GameRuleOn) 
		 		|| (MyGameRulesController.MyGameRulePhase == GameRulesController.GameRulePhase.GameRulePhaseKillOldLevel)) {
			if (MyGameRulesController.MyGameRulePhase == GameRulesController.GameRulePhase.GameRulePhaseKillOldLevel) {
				MyGameRulesController.MyGameRulePhase = GameRulesController.GameRulePhase.GameRulePhaseResetAfterLevelUp;
			}
			Destroy(gameObject);
		}
	}

}
