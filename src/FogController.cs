/*
 * Gives other scripts the fog animator through a static instance set in Awake, firing its show or
 * hide trigger.
 */
using UnityEngine;

public class FogController : MonoBehaviour {

	public static FogController instance; // mengatur tampilan kabut di screen player
	public Animator animator;
	
	private void Awake() {
		instance = this;
	}
	
	public void Show(){
		animator.SetTrigger("show");
	}
	
	public void Hide(){
		animator.SetTrigger("hide");
	}
}
