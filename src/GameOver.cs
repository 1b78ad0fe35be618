/*
 * On the player's death, fades the blood overlay, shows the fog and the game-over contents. Reset
 * reloads the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour {

	public static GameOver instance;
	public GameObject contents;
	public Animator animator;
	
	private void Awake() {
		instance = this;
	}
	
	public void Show(){ // tampil ketika player meninggal karena terkena damage enemy
		DamageVisualizer.instance.FadeOverlay();
		FogController.instance.Show();
		contents.SetActive(true);
		animator.SetTrigger("show");
	}
	
	public void Reset(){
		SceneManager.LoadScene(1);
	}
}
