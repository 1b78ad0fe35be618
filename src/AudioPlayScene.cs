/*
 * Plays the assigned clip when the scene starts, then loads the scene at build index sceneToLoad
 * once the clip's length has passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(AudioSource))]
public class AudioPlayScene : MonoBehaviour {

	public AudioClip clip;
	public int sceneToLoad;
	private AudioSource audioSource;
	
	void Start () {
		audioSource = GetComponent<AudioSource>();
		audioSource.clip = clip;
		audioSource.Play();
		Invoke("LoadScene", clip.length);		
	}
	
	void LoadScene(){
		SceneManager.LoadScene(sceneToLoad);
	}
}
