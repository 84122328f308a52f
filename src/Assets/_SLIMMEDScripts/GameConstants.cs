/*
 * Holds scene-wide play-area limits, the player start position and the level and death counters.
 * These are filled in Awake, and the other controllers find this object with FindObjectOfType to
 * read and write them.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {
	
	// **** Constant Values ****
	// *************************
	
	public float	MaxScreenX;
	public float	MinScreenX;
	public float	MaxScreenZ;
	public float	MinScreenZ;
	public float	MaxPlayerX;
	public float	MinPlayerX;
	public float	MaxPlayerZ;
	public float	MinPlayerZ;
	public float	MaxPlayerY;
	public float	MinPlayerY;
	public float	PlayerStartX;
	public float	PlayerStartY;
	public float	PlayerStartZ;
	public int		GuiFontSize;
	public int		ActLevel;
	public int		MaxLevel;
	public int		NrDeaths;
	public string	GoalCubeName;
	
	
	
	// Use this for initialization
	private void Awake () {
		MaxScreenZ		= 20.0f;
		MinScreenZ		= -13.0f;
		
		// The horizontal limit follows the aspect ratio: 16:9 gives about 17.78, which is kept,
		// while 4:3 gives 13.33, which is below 17 and so becomes 14.33; the screen limits then
		// add 5 on each side.
		MaxPlayerX 		= (float)Screen.width/Screen.height*10.0f;
		if (MaxPlayerX < 17.0f) {
			MaxPlayerX = MaxPlayerX + 1.0f;	
		}
		
		MinPlayerX 		= MaxPlayerX*(-1.0f);
		MaxScreenX		= MaxPlayerX + 5.0f;
		MinScreenX		= MinPlayerX - 5.0f;
		MaxPlayerZ		= 11.0f;
		MinPlayerZ		= -9.0f;

		MaxPlayerY		= 20.0f;
		MinPlayerY		= -20.0f;
		PlayerStartX	= 0.0f;
		PlayerStartY	= 0f;
		PlayerStartZ	= -5.0f;
	
		GuiFontSize		= 20;
		ActLevel		= 0;
		MaxLevel		= 10;
		NrDeaths		= 0;
		GoalCubeName	= "Goal";
	}
	
	// Update is called once per frame
	private void Update () {
	}
}
