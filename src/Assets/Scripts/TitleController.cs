/*
 * Shows the title text through IMGUI and spawns a title camera at this object's position and
 * rotation. StartTitle shows the text and sets a flag so that the next FixedUpdate creates the
 * TitleCamera prefab once. StopTitle only hides the text. While IsActive is set, OnGUI draws three
 * labels, each sized and placed from its character count.
 */
using UnityEngine;

public class TitleController : MonoBehaviour 
{
	public  bool 	IsActive;
	public  bool 	HasFinished;

	public GUIStyle CustomGUIStyle;
	public GUIStyle BigCustomGUIStyle;
	public Transform TitleCamera;
	
	/// <summary>
	/// StartTitle sets this flag and DoInit clears it, so each StartTitle call creates one camera.
	/// </summary>
	private bool	MustInitialize;
	/// <summary>
	/// One rectangle is shared by every label, and all its fields are set again before each
	/// GUI.Label call.
	/// </summary>
	private	Rect	GuiRect;
	private GameRulesController MyGameRulesController;
	
	void Awake()
	{
 		MyGameRulesController = FindObjectOfType(typeof(GameRulesController)) as GameRulesController;
		
		IsActive = false;
		HasFinished = false;
	}
	
	void FixedUpdate()
	{
		if (MustInitialize) DoInit();
	}
	
	void DoInit()
	{
		Instantiate( TitleCamera, transform.position, transform.rotation);
		MustInitialize = false;
	}
	
	public void StartTitle()
	{
		IsActive = true;
		HasFinished = false;
		MustInitialize = true;
	}
	
	public void StopTitle()
	{
		IsActive = false;
	}
	
	void OnGUI()
    {
		if (IsActive) DisplayTitle();
    }
	
	void DisplayTitle()
	{
		DisplayGUIText_Center("MINIMALISM : FIND THE RED CUBE ", "by J.Sample, 2013","Press [LMB] to START!");
	}
	
	void DisplayGUIText_Center(string TextTop, string TextMiddle, string TextBottom)
	{
		// For a 30-character string on an 800-pixel-wide screen, the width is 330 and x is 400 -
		// 300 - 20 = 80.
		GuiRect.width = TextTop.Length * 11;
		GuiRect.height = 20;
		GuiRect.x = Screen.width/2 - TextTop.Length * 10 - 20;
		GuiRect.y = 75;
		
		GUI.Label(GuiRect, TextTop, BigCustomGUIStyle);
		
		GuiRect.width = TextMiddle.Length * 11;
		GuiRect.height = 35;
		GuiRect.x = Screen.width/2 - TextMiddle.Length * 10 - 20;
		// The lower two labels sit 150 and 100 pixels above the screen bottom, while the top label
		// is at a fixed y of 75.
		GuiRect.y = Screen.height - 150;
		
		GUI.Label(GuiRect, TextMiddle, BigCustomGUIStyle);
		
		GuiRect.width = TextBottom.Length * 11;
		GuiRect.height = 35;
		GuiRect.x = Screen.width/2 - TextBottom.Length * 10 - 20;
		GuiRect.y = Screen.height - 100;
		
		GUI.Label(GuiRect, TextBottom, BigCustomGUIStyle);
	}
		
	void DisplayHiScore()
	{
		GuiRect.width = 50;
		GuiRect.height = 20;
		GuiRect.x = 20;
		GuiRect.y = 20;
		// This draws the rules controller's HiScore at a fixed spot near the top-left corner.
		GUI.Label(GuiRect, "HISCORE: " + MyGameRulesController.HiScore.ToString() + " ", BigCustomGUIStyle);
	}
}
