using UnityEngine;

public class CharacterMovement : MonoBehaviour {

	/// <summary>
	/// Set by the pad's buttons, and zeroed on death and at the goal.
	/// </summary>
	public Vector2 movementDirection;
	public float movementSpeed = 1f;
	
	void Update () {
		Move();
	}
	
	private void Move(){
		transform.position += (Vector3)(movementDirection * movementSpeed * Time.deltaTime);
	}
}
