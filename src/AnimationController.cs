/*
 * Every frame, copies the x and y of the linked movement direction into the animator's two float
 * parameters.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour {
	
	public Animator animator; // mengatur animasi player
	public CharacterMovement movement;
	
	void Update () {
		SetMovementParameter();
	}
	
	private void SetMovementParameter(){
		animator.SetFloat("x movement", movement.movementDirection.x);
		animator.SetFloat("y movement", movement.movementDirection.y);
	}
}
