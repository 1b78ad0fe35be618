/*
 * Each frame, moves this object onto the target's position.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public Transform targetTransform;
	
	void Update () {
		FollowTarget();
	}
	
	private void FollowTarget(){
		transform.position = targetTransform.position;
	}
}
