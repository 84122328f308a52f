/*
 * Removes the title camera object on the first frame in which the scene's GameRulesController
 * reports the GameRuleOn state.
 */
using UnityEngine;

public class TitleCameraController : MonoBehaviour
{
	GameRulesController MyGameRulesController;
	
	void Awake()
	{
 		MyGameRulesController = FindObjectOfType(typeof(GameRulesController)) as GameRulesController;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (MyGameRulesController.MyGameRuleState == GameRulesController.GameRuleState.GameRuleOn) Destroy(gameObject);
	}
}
