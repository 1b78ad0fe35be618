/*
 * Sets the blood overlay's alpha to one minus the player's health while the player is alive, fades
 * it out on death and fires the damage animation. Other scripts reach it through the static
 * instance set in Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DamageVisualizer : MonoBehaviour {

	public static DamageVisualizer instance;

	public Player player;
	public Image bloodOverlay;
	public Animator animator; // bikin karakter garis merah berasap
	
	private void Awake() {
		instance = this;
	}
	
	void Update () {
		if(player.isAlive){
			SetOverlayColor();
		}
	}
	
	public void FadeOverlay(){
		StartCoroutine(IEFadeOverlay());
	}
	
	IEnumerator IEFadeOverlay(){
		Color overlayColor = bloodOverlay.color;
		// Alpha drops by half of delta time each frame, so an alpha of 1 fades out in about two
		// seconds.
		while(overlayColor.a>0){
			overlayColor.a -= Time.deltaTime/2;
			bloodOverlay.color = overlayColor;
			
			yield return new WaitForEndOfFrame();
		}
	}
	
	private void SetOverlayColor(){
		Color initialOverlayColor = bloodOverlay.color;
		float playerHealthInverted = 1-player.health;
		initialOverlayColor.a = playerHealthInverted;
		
		bloodOverlay.color = initialOverlayColor;
	}
	
	public void ShowDamage(){
		animator.SetTrigger("damage");
	}
}
