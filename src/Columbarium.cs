/*
 * When the player enters this trigger, hides the d-pad and the listed objects, stops the player's
 * movement, destroys every Enemy in the scene and fires the finish animation trigger.
 */
using UnityEngine;

public class Columbarium : MonoBehaviour {

	public Animator animator;
	public GameObject dpadCanvas;
	public CharacterMovement characterMovement;
	
	public GameObject[] hiddenObjectsOnComplete;
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "Player"){
			HideObjectsComplete();
			characterMovement.movementDirection = Vector2.zero;
			DestroyAllEnemy();
			// The finish animation's event calls ShowFog.
			animator.SetTrigger("finish");
		}
	}
	
	/// <summary>
	/// Shows the fog and the victory screen through the static instances those controllers set in
	/// Awake.
	/// </summary>
	public void ShowFog(){
		FogController.instance.Show();
		VictoryController.instance.Show();
	}
	
	// Menyembunyikan macam macam
	private void HideObjectsComplete(){
		dpadCanvas.SetActive(false);
		for(int i = 0; i<hiddenObjectsOnComplete.Length; i++){
			hiddenObjectsOnComplete[i].SetActive(false);
		}
	}
	
	private void DestroyAllEnemy(){
		Enemy[] enemies = Object.FindObjectsOfType<Enemy>();
		for(int i = 0; i<enemies.Length; i++){
			Object.Destroy(enemies[i].gameObject);
		}
	}
}
