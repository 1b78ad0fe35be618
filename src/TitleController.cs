using UnityEngine;

public class TitleController : MonoBehaviour { // sebagai awal tampilan game

	public GameObject dpadCanvas;
	
	public Animator animator; //animasi pada game
	public AudioClip intro;
	public AudioSource audioSource;
	void Start () {
		ShowTitle();
	}
	
	private void ShowTitle(){
		animator.SetTrigger("start");
	}
	
	/// <summary>
	/// This must be bound to the title UI, because nothing in this script calls it.
	/// </summary>
	public void Play(){
		FogController.instance.Hide(); // menghilangkan kabut ketika game dimulai
		// The pad stays hidden until the title is passed, so the player cannot move earlier.
		dpadCanvas.SetActive(true); // aktifkan dpadCanvas ketika player melewati title screen
		// Deactivating the title object stops this script's own updates as well.
		gameObject.SetActive(false); // nonaktifkan title screen
		
	}
	
}
