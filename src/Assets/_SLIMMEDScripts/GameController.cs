/*
 * Drives the top-level flow as a three-state machine: intro, then title, then play, with play
 * falling back to the title when the rules controller finishes or Escape is pressed. Each state
 * starts its controller when that controller is not yet active, and stops it on leaving. The state
 * checks are separate ifs, so a change made in one block is acted on by the following block in the
 * same frame; for example, the title starts the moment the intro finishes.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	
	// public variables
	// Enums, Structs, PublicVars
	public enum GameState	{PlayIntro, DisplayTitle, GameOn};
	public GameState MyGameState;
	private GameState LastGameState;
	
	// private variables
	IntroController MyIntroController;
	TitleController MyTitleController;
	GameRulesController MyGameRulesController;
	private bool DoContinue;

		
	// Use this for initialization
	private void Awake () {
		Screen.showCursor			= false;
		
		MyIntroController = FindObjectOfType(typeof(IntroController)) as IntroController;
		MyTitleController = FindObjectOfType(typeof(TitleController)) as TitleController;
		MyGameRulesController = FindObjectOfType(typeof(GameRulesController)) as GameRulesController;

		MyGameState = GameState.PlayIntro;
	}
	
	// Update is called once per frame
	private void Update () {
		if (MyGameState == GameState.PlayIntro) {
			if (!(MyIntroController.IsActive)) {
				MyIntroController.StartIntro();
			}
			if (MyIntroController.HasFinished) {
				MyIntroController.StopIntro();
				LastGameState = GameState.PlayIntro;
				MyGameState = GameState.DisplayTitle;
			}
			QuitApplicationOnEscape();
		}
		if (MyGameState == GameState.DisplayTitle) {
			if (!(MyTitleController.IsActive)) {
				MyTitleController.StartTitle();
				// Clearing DoContinue here makes each new title screen wait for CheckForContinue
				// before a click can start the game.
				DoContinue = false;
			}			
			CheckForContinue();
			if (DoContinue) {
				CheckForStartGame();
			}	
			QuitApplicationOnEscape();
		}
		if (MyGameState == GameState.GameOn) {
			if (!MyGameRulesController.IsActive && !MyGameRulesController.HasFinished) {
				MyGameRulesController.StartGameRules();
			}
			ToTitleOnEscape();		
			// Escape has just switched to the title; stopping the rules sets HasFinished, so the
			// check below also resets it in this same frame.
			if (MyGameState == GameState.DisplayTitle) {
				LastGameState = GameState.GameOn;
				MyGameRulesController.StopGameRules();
			}
			if (MyGameRulesController.HasFinished) {
				MyGameRulesController.ResetGameRules();
				LastGameState = GameState.GameOn;
				MyGameState = GameState.DisplayTitle;
			}
		}
	}
	
	private void CheckForContinue() {
		// we don't want to go back to the play running when still in hold-mouse-button-down state from the fireing. So check for this		
		if (LastGameState == GameState.GameOn) {
			if (!Input.GetButton("Fire1")) { // left mouse button
				DoContinue = true;
			}
		} else {
			DoContinue = true;
		}
	}

	private void CheckForStartGame() {
		if (Input.GetButton("Fire1")) { // left mouse button
			MyTitleController.StopTitle();
			LastGameState = GameState.DisplayTitle;
			MyGameState = GameState.GameOn;
		}
	}

	private void QuitApplicationOnEscape() { 
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	private void ToTitleOnEscape() { 
		if (Input.GetKeyDown(KeyCode.Escape)) {
			MyGameState = GameState.DisplayTitle;
		}
	}
	
}
