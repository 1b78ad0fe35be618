using UnityEngine;

public class DirectionalPad : MonoBehaviour {

	public CharacterMovement movement; // mengatur pergerakan player
	
	/// <summary>
	/// Each button sets one fixed direction, so diagonal movement is never produced.
	/// </summary>
	public void Up(){ // mengatur pergerakan player
		movement.movementDirection = Vector2.up;
	}
	
	public void Down(){
		movement.movementDirection = Vector2.down;
	}
	
	public void Left(){
		movement.movementDirection = Vector2.left;
	}
	
	public void Right(){
		movement.movementDirection = Vector2.right;
	}
	
	/// <summary>
	/// Zeroes the direction, so the player stops.
	/// </summary>
	public void Stop(){
		movement.movementDirection = Vector2.zero;
	}
}
