/*
 * Moves the player object by a direction vector while it is alive, and undoes the move if the new
 * position leaves the bounds held by the scene's GameConstants. Awake finds the GameConstants and
 * GameRulesController in the scene and sets the state to Alive. MovePlayer acts only in the Alive
 * state, and FixedUpdate handles the Dying state each physics step. DestroyPlayer removes the
 * object and clears the rules controller's PlayerActive flag.
 */
using UnityEngine;

public class My2DPlayerPerformer : MonoBehaviour
{
	private PlayerState MyPlayerState;
	private GameConstants MyGameConstants; 
	private GameRulesController MyGameRulesController;
	
	enum PlayerState
	{
		Alive, Dying
	}
	
	void Awake()
	{
		MyGameConstants = FindObjectOfType(typeof(GameConstants)) as GameConstants;
 		MyGameRulesController = FindObjectOfType(typeof(GameRulesController)) as GameRulesController;
		MyPlayerState = PlayerState.Alive;
	}
	
	void Update () 
	{
	}
	
	void FixedUpdate()
	{
		if (MyPlayerState == PlayerState.Dying) MovePlayerDying();
	}
	
	public void MovePlayer(Vector3 directionVector)
	{
		if (MyPlayerState == PlayerState.Alive) MovePlayerAlive(directionVector);
	}
	
	void MovePlayerAlive(Vector3 directionVector)
	{
		transform.Translate(directionVector);
		// The move is applied first and then checked. An invalid result is reversed rather than
		// clamped, so at x = MaxScreenX a step of +1 in x leaves the player where it was.
		if (!CheckValidPosition()) transform.Translate(directionVector * -1.0f);
	}
	
	void MovePlayerDying()
	{


	}
	
	public void ShootGun()
	{

	}
	
	void DestroyPlayer()
	{
		Destroy(gameObject);
		// Destroy only takes effect at the end of the frame, so the controller field can still be
		// used here.
		MyGameRulesController.PlayerActive = false;
	}
	
	bool CheckValidPosition()
	{
		// The nested ifs act as one AND: the result is true only when x, y and z are all within
		// their inclusive bounds, and y uses the player limits.
		if ((transform.position.x >= MyGameConstants.MinScreenX) && (transform.position.x <= MyGameConstants.MaxScreenX))
		if ((transform.position.y >= MyGameConstants.MinPlayerY) && (transform.position.y <= MyGameConstants.MaxPlayerY))
		if ((transform.position.z >= MyGameConstants.MinScreenZ) && (transform.position.z <= MyGameConstants.MaxScreenZ)) return true;
		return false;
	}
	
	void OnTriggerEnter(Collider TheCollider)
	{
	}
}
