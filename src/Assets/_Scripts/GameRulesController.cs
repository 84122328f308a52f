/*
 * Runs one play session. StartGameRules arms it, the first following Update spawns the level for
 * GameConstants.ActLevel, and after that each Update reacts to the phase that other scripts write
 * into MyGameRulePhase. A death ends the session through StopGameRules, which GameController sees
 * as HasFinished. A level-up goes through a handshake: this class asks for the old level to be
 * removed, level objects acknowledge by advancing the phase, and only then is the next level
 * spawned.
 */
using UnityEngine;

public class GameRulesController : MonoBehaviour {
	
	// private constants
	private const		int		GuiFontSize = 20; 
	private const		int		GuiRightSidePos = 25; 
	
	
	// Enums, Structs, PublicVars
	public enum GameRuleState	{GameRuleNotOn, GameRuleOn,  GameRulePaused};
	/// <summary>
	/// Phases form two chains, Dying → ResetAfterDeath and PlayLevelUp → KillOldLevel →
	/// ResetAfterLevelUp, and each chain ends back at Nothing; other scripts set the first step of
	/// each chain.
	/// </summary>
	public enum GameRulePhase	{GameRulePhaseNothing, GameRulePhaseDying, GameRulePhaseResetAfterDeath, GameRulePhasePlayLevelUp, GameRulePhaseKillOldLevel, GameRulePhaseResetAfterLevelUp};
	public GameRuleState 	MyGameRuleState;
	public GameRulePhase 	MyGameRulePhase;
	/// <summary>
	/// GameController reads IsActive and HasFinished to decide when to start the rules and when to
	/// return to the title.
	/// </summary>
	public bool				IsActive;	
	public bool				HasFinished;	
	public bool				PlayerActive;		
	/// <summary>
	/// There is one prefab per level number; SpawnLevel picks the one matching ActLevel, and a
	/// level number outside 1 to 30 spawns nothing.
	/// </summary>
	public Transform		LevelPrefab01; 
	public Transform		LevelPrefab02; 
	public Transform		LevelPrefab03; 
	public Transform		LevelPrefab04; 
	public Transform		LevelPrefab05; 
	public Transform		LevelPrefab06; 
	public Transform		LevelPrefab07; 
	public Transform		LevelPrefab08; 
	public Transform		LevelPrefab09; 
	public Transform		LevelPrefab10; 
	public Transform		LevelPrefab11; 
	public Transform		LevelPrefab12; 
	public Transform		LevelPrefab13; 
	public Transform		LevelPrefab14; 
	public Transform		LevelPrefab15; 
	public Transform		LevelPrefab16; 
	public Transform		LevelPrefab17; 
	public Transform		LevelPrefab18; 
	public Transform		LevelPrefab19; 
	public Transform		LevelPrefab20; 
	public Transform		LevelPrefab21; 
	public Transform		LevelPrefab22; 
	public Transform		LevelPrefab23; 
	public Transform		LevelPrefab24; 
	public Transform		LevelPrefab25; 
	public Transform		LevelPrefab26; 
	public Transform		LevelPrefab27; 
	public Transform		LevelPrefab28; 
	public Transform		LevelPrefab29; 
	public Transform		LevelPrefab30; 
	public GUIStyle			CustomGUIStyle;		// The custom GUIStyle object used for the labels

	// private variables
	private Rect	GuiRect;
	/// <summary>
	/// Set by StartGameRules so that DoInit runs once, at the start of the next active Update.
	/// </summary>
	private bool	MustInitialize;
	/// <summary>
	/// Gates the level-up spawn so that each ResetAfterLevelUp spawns only one new level; it starts
	/// true, and DoGameRules raises it again on each PlayLevelUp.
	/// </summary>
	private bool	GoToNextLevel;
	private float	GameRulesStartTime;
	private float	GameRulesRunTime;
	public int		GameRulesRunTimeInt;
	private int		LastTimeUpdateInt;
	private int		EndTimeDeathScene;
	
	private GameConstants	MyGameConstants;
	
	
	public	int		HiScore;
	public 	int 	ActScore; 
	
	// Use this for initialization
	private void Awake () {
		IsActive 	= false;	
		HasFinished = false;	
		MyGameRuleState = GameRuleState.GameRuleNotOn;
		MyGameConstants = FindObjectOfType(typeof(GameConstants)) as GameConstants;
		HiScore 		= 0;
		GoToNextLevel = true;
	}
	
	// Update is called once per frame
	private void Update () {
		if (IsActive) {
			DoGameRules();
		}
	}
	
	/// <summary>
	/// Runs the phase checks in a fixed order within one call, so a phase set by an earlier check
	/// is handled at once by a later one. Dying is converted to ResetAfterDeath and processed in
	/// the same frame, whereas KillOldLevel is left for LevelAdditional to acknowledge before the
	/// spawn check can match.
	/// </summary>
	private void DoGameRules() {
		if (MustInitialize) {
			DoInit();
		}
		if (IsActive) {
			GameRulesRunTime = Time.time - GameRulesStartTime;
			GameRulesRunTimeInt = (int)GameRulesRunTime;
			// Keeps LastTimeUpdateInt one second ahead of the whole-second run time: at 3.4 s with
			// a value of 3, it moves to 4.
			if (GameRulesRunTimeInt >= LastTimeUpdateInt) {
				LastTimeUpdateInt = GameRulesRunTimeInt + 1;
			}
			if (MyGameRulePhase == GameRulePhase.GameRulePhaseDying ) {
				MyGameRulePhase = GameRulePhase.GameRulePhaseResetAfterDeath;
			}			
			if (MyGameRulePhase == GameRulePhase.GameRulePhaseResetAfterDeath ) {
				DoInitResetAfterDeath();
			}
			if (MyGameRulePhase == GameRulePhase.GameRulePhasePlayLevelUp ) {
				MyGameRulePhase = GameRulePhase.GameRulePhaseKillOldLevel;
				GoToNextLevel = true;
			}
			if (MyGameRulePhase == GameRulePhase.GameRulePhaseResetAfterLevelUp && GoToNextLevel ) {
				DoInitResetAfterLevelUp();
				GoToNextLevel = false;
			}
		}
	}
	
	/// <summary>
	/// Resets the session clock and phase, treats a level number of 0 as level 1, and spawns that
	/// level; ActLevel itself is not reset, so a new session continues at the level reached before.
	/// </summary>
	private void DoInit() {
		MustInitialize = false;
		MyGameRuleState = GameRuleState.GameRuleOn;
		MyGameRulePhase = GameRulePhase.GameRulePhaseNothing;
		GameRulesStartTime = Time.time;
		GameRulesRunTime = Time.time - GameRulesStartTime;
		GameRulesRunTimeInt = (int)GameRulesRunTime;

		if (MyGameConstants.ActLevel == 0) {
			MyGameConstants.ActLevel = 1;
		}
		SpawnLevel();
		LastTimeUpdateInt = GameRulesRunTimeInt + 1;
		ActScore = 0;

		if (MyGameConstants.ActLevel == 0) {
			MyGameConstants.ActLevel = 1;
		}
	}

	
	/// <summary>
	/// Advances the level and wraps to 1 after MaxLevel: with MaxLevel 10, level 9 becomes 10 and
	/// level 10 becomes 1. Setting the phase back to Nothing ends the level-up chain.
	/// </summary>
	private void DoInitResetAfterLevelUp() {
		if (MyGameConstants.ActLevel < MyGameConstants.MaxLevel) {
			MyGameConstants.ActLevel++;
		}  else {
			MyGameConstants.ActLevel = 1;
		}
		SpawnLevel();
		MyGameRulePhase = GameRulePhase.GameRulePhaseNothing;
		GameRulesStartTime = Time.time;
		GameRulesRunTime = Time.time - GameRulesStartTime;
		GameRulesRunTimeInt = (int)GameRulesRunTime;
		LastTimeUpdateInt = GameRulesRunTimeInt + 1;
	}
	
	/// <summary>
	/// Instantiates the chosen level prefab at this controller's position and rotation.
	/// </summary>
	private void SpawnLevel() {
		if (MyGameConstants.ActLevel == 1) {
			Instantiate(LevelPrefab01, transform.position, transform.rotation);
		}
		if (MyGameConstants.ActLevel == 2) {
			Instantiate(LevelPrefab02, transform.position, transform.rotation);
		}	
		if (MyGameConstants.ActLevel == 3) {
			Instantiate(LevelPrefab03, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 4) {
			Instantiate(LevelPrefab04, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 5) {
			Instantiate(LevelPrefab05, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 6) {
			Instantiate(LevelPrefab06, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 7) {
			Instantiate(LevelPrefab07, transform.position, transform.rotation);
		}
		if (MyGameConstants.ActLevel == 8) {
			Instantiate(LevelPrefab08, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 9) {
			Instantiate(LevelPrefab09, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 10) {
			Instantiate(LevelPrefab10, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 11) {
			Instantiate(LevelPrefab11, transform.position, transform.rotation);
		}
		if (MyGameConstants.ActLevel == 12) {
			Instantiate(LevelPrefab12, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 13) {
			Instantiate(LevelPrefab13, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 14) {
			Instantiate(LevelPrefab14, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 15) {
			Instantiate(LevelPrefab15, transform.position, transform.rotation);
		}
		if (MyGameConstants.ActLevel == 16) {
			Instantiate(LevelPrefab16, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 17) {
			Instantiate(LevelPrefab17, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 18) {
			Instantiate(LevelPrefab18, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 19) {
			Instantiate(LevelPrefab19, transform.position, transform.rotation);
		}
		if (MyGameConstants.ActLevel == 20) {
			Instantiate(LevelPrefab20, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 21) {
			Instantiate(LevelPrefab21, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 22) {
			Instantiate(LevelPrefab22, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 23) {
			Instantiate(LevelPrefab23, transform.position, transform.rotation);
		}
		if (MyGameConstants.ActLevel == 24) {
			Instantiate(LevelPrefab24, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 25) {
			Instantiate(LevelPrefab25, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 26) {
			Instantiate(LevelPrefab26, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 27) {
			Instantiate(LevelPrefab27, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 28) {
			Instantiate(LevelPrefab28, transform.position, transform.rotation);
		}
		if (MyGameConstants.ActLevel == 29) {
			Instantiate(LevelPrefab29, transform.position, transform.rotation);
		}		
		if (MyGameConstants.ActLevel == 30) {
			Instantiate(LevelPrefab30, transform.position, transform.rotation);
		}
	}
	
	/// <summary>
	/// Counts the death and ends the session; StopGameRules sets HasFinished, so GameController
	/// resets the rules and shows the title.
	/// </summary>
	private void DoInitResetAfterDeath() {
		MyGameConstants.NrDeaths ++;
		StopGameRules();
	}
	
	/// <summary>
	/// Only arms the session; the initialisation and level spawn happen in DoInit on this object's
	/// next Update, and the state stays NotOn until then.
	/// </summary>
	public void StartGameRules() {
		IsActive 		= true;	
		HasFinished 	= false;
		MustInitialize 	= true;
		MyGameRuleState = GameRuleState.GameRuleNotOn;
	}
	
	/// <summary>
	/// Leaves the rules in a non-running state, which makes level objects and dropped papers
	/// destroy themselves on their next Update.
	/// </summary>
	public void StopGameRules() {
		IsActive 		= false;	
		HasFinished 	= true;
		MyGameRuleState = GameRuleState.GameRuleNotOn;
		MyGameRulePhase = GameRulePhase.GameRulePhaseNothing;
	}
	
	/// <summary>
	/// Clearing HasFinished lets GameController start the rules again the next time it enters play.
	/// </summary>
	public void ResetGameRules() {
		HasFinished 	= false;
	}

	private void OnGUI() {
		if (IsActive) {
			DisplayActLevel();
		}
	}
	
	/// <summary>
	/// Draws two labels at fixed screen positions, 30 pixels apart vertically, using
	/// CustomGUIStyle.
	/// </summary>
	private void DisplayActLevel() {
		GuiRect.width 	= 50;  
		GuiRect.height 	= 20; 
		GuiRect.x 		= 20; 
		GuiRect.y 		= 20; 
		GUI.Label(GuiRect, "Level  : "  + MyGameConstants.ActLevel.ToString()+ " ", CustomGUIStyle);
		
		GuiRect.width 	= 50;  
		GuiRect.height 	= 20; 
		GuiRect.x 		= 20; 
		GuiRect.y 		= 50; 
		GUI.Label(GuiRect, "Deaths : "  + MyGameConstants.NrDeaths.ToString()+ " ", CustomGUIStyle);
	}
}
