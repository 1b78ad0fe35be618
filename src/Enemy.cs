using UnityEngine;

public class Enemy : MonoBehaviour {

	public Player targetPlayer;  // target enemy
	
	public CircleCollider2D attackRangeCollider; // enemy wajib mendekati player ketika masuk attackrange
	public CircleCollider2D agroRangeCollider; // zona enemy ketika sadar player ada di radius tertentu dan secara otomatis bisa bergerak tanpa kita sentuh seperti monster
	/// <summary>
	/// Cached at Start, so changing the collider radius later does not affect the drop-off check.
	/// </summary>
	private float agroRangeRadius;
	
	public float movementSpeed = 0.25f;
	public float attackInterval = 1f;
	
	void Start () {
		agroRangeRadius = agroRangeCollider.radius;
	}
	
	void Update () {
		if(targetPlayer != null){
			ChaseTarget();
			// The enemy stops chasing once the player is farther away than the agro collider's
			// radius.
			if(!IsInRadius(targetPlayer.transform,agroRangeRadius)){ // mengatur radius enemy bisa secara otomatis meng-agro player atau tidak tergantung posisi enemy
				targetPlayer = null;
			}
		}
	}
	
	/// <summary>
	/// The trigger colliders start the chase and attack timer. Re-entering restarts the 0.5 s
	/// delay, so only one Attack chain runs.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other){ // mengatur ketika player masuk ke area enemy seberapa cepat player terhit sama enemy
		if(other.tag == "Player"){
			targetPlayer = other.GetComponent<Player>();
			if(!this.IsInvoking("Attack")){
				
				this.Invoke("Attack", 0.5f); //Memanggil fungsi secara delay
			}else{
				this.CancelInvoke("Attack"); // Cancel atau pastikan bahwa tidak ada enemy yg tiba-tiba menyerang
				this.Invoke("Attack", 0.5f);
			}
		}
	}
	
	void ChaseTarget(){ // mengatur pergerakan enemy jika player berada pada area enemy
		transform.position = Vector3.MoveTowards(transform.position, targetPlayer.transform.position, Time.deltaTime*movementSpeed);
	}
	
	private bool IsInRadius(Transform target,float radius){ // mengatur radius enemy attack
		float distance = Vector2.Distance(transform.position, target.position);
		// The check uses 2D distance, so z is ignored.
		if(distance<=radius){ // jarak dihitung dengan pythagoras
			return true;
		}
		return false;
	}
	
	public void Attack(){ // jika player bertarung dengan enemy, ketika enemy masih hidup dan player tersentuh enemy secara otomatis player terkena damage
		// The chain ends here, and a new trigger entry is needed to start it again.
		if(targetPlayer == null || !targetPlayer.isAlive){
			return;
		}
		
		// A hit lands only if the player is inside the attack radius when the timer fires. Either
		// way, the next attempt is scheduled.
		if(IsInRadius(targetPlayer.transform,attackRangeCollider.radius)){
			targetPlayer.DoDamage();
		}
		this.Invoke("Attack", attackInterval);
	}
	
}
