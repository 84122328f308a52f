/*
 * Gives each spawned object a small random offset and tilt when it is created, and destroys it on
 * the first Update in which the game rules are not in their running state, so it does not carry
 * over into the title screen or a restart.
 */
using UnityEngine;

public class DroppedPaperController : MonoBehaviour {

	private GameRulesController MyGameRulesController;
	private GameConstants		MyGameConstants;

	// Use this for initialization
	private void Awake () {
		MyGameConstants 	   = FindObjectOfType(typeof(GameConstants)) as GameConstants;
		MyGameRulesController  = FindObjectOfType(typeof(GameRulesController)) as GameRulesController;
		transform.Translate(Random.Range(-0.4f, 0.4f), Random.Range(-0.4f, 0.4f), Random.Range(-0.4f, 0.4f));
		transform.Rotate(0.0f, Random.Range(-1.0f, 1.0f), Random.Range(-5.0f, 5.0f));
	}
	
	// Update is called once per frame
	private void Update () {

		if ((MyGameRulesController.MyGameRuleState != GameRulesController.GameRuleState.GameRuleOn)) {
			Destroy(gameObject);
		}
	}

}
