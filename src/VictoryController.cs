/*
 * Shows the victory contents and animation through a static instance set in Awake. ShowOutro loads
 * the scene at build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VictoryController : MonoBehaviour {

	public static VictoryController instance;
	
	public Animator animator;
	public GameObject contents;
	
	private void Awake() {
		instance = this;
	}
	
	public void Start () {
		
	}
	
	public void Show(){
		contents.SetActive(true);
		animator.SetTrigger("show");
	}
	
	public void ShowOutro(){
		SceneManager.LoadScene(2);
	}
}
