/*
 * When an object tagged Player enters the trigger, plays a random clip from audios, and after each
 * clip ends picks another while the player is still inside.
 */
using UnityEngine;

public class AudioTriggerController : MonoBehaviour {

	public AudioClip[] audios;
	public AudioSource audioSource;
	private bool targetInRange=true;
	
	public void OnTriggerEnter2D(Collider2D other){
		if(other.tag=="Player"){
			Debug.Log("AWE");
			targetInRange = true;
			PlayRandomSound();
		}
	}
	public void OnTriggerExit2D(Collider2D other){
		if(other.tag == "Player"){
			targetInRange = false;
		}
	}
	
	protected virtual void PlayRandomSound(){
		// Does nothing while a clip is still playing, so entering again mid-clip neither restarts
		// nor overlaps it.
		if(!audioSource.isPlaying){
			
			Debug.Log("AWE2");
			int rand = Random.Range(0,audios.Length);
			audioSource.clip = audios[rand];
			audioSource.Play();
			Invoke("OnPlayEnd", audios[rand].length);
		}
	}
	
	void OnPlayEnd(){
		if(targetInRange){
			PlayRandomSound();
		}
	}
}
