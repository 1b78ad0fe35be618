using UnityEngine;

public class Player : MonoBehaviour { // kondisi Player

	public CharacterMovement movement;
	public GameObject dpadCanvas;
	
	public float health = 1f;
	
	public bool isAlive{ // cek health
		get{
			return health>0;
		}
	}
	
	public void DoDamage(){ // ketika menyentuh enemy apa yg akan dilakukan
		// Health runs from 0 to 1, so ten hits from full health kill the player.
		health -= 0.1f;
		
		DamageVisualizer.instance.ShowDamage();
		
		// Any hit cancels regeneration. Regeneration restarts 3 s after the last hit if the player
		// is still alive.
		CancelInvoke("Regen");
		if(health<=0){ // jika health  player == 0 maka cek fungsi OnDeath
			OnDeath();
		}else{
			Invoke("Regen", 3f);
		}
	}
	
	private void Regen(){
		health += 0.1f;
		
		// Regeneration adds 0.1 each second. It stops once health reaches 1, and float steps may
		// leave it slightly above 1.
		if(health<1f){ // kondisi health base player
			Invoke("Regen", 1f);
		}
	}
	
	private void OnDeath(){ // ketika health player == 0
		// Hides the pad and zeroes movement so the dead player cannot move.
		dpadCanvas.SetActive(false); // nonaktifkan movement
		movement.movementDirection = Vector2.zero; // resetkan movement ke default via movementDirection
		
		GameOver.instance.Show();
	}
}
