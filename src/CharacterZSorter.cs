/*
 * Sets local z from the base transform's world y times a small scale, plus an offset. Static
 * objects set it once at Start and others set it every LateUpdate.
 */
using UnityEngine;

public class CharacterZSorter : MonoBehaviour {
	
	public Transform baseTransform;
	public float zSortingOffset;
	public bool isStatic = false;
	
	private const float SORTING_SCALE = 0.01f; // mengatur seberapa terlihat melayang
	
	void Start () {
		if(isStatic){ // menyortir posisi
			SetZSorting();
		}
	}
	
	void LateUpdate () {
		if(!isStatic){
			SetZSorting();
		}
	}
	
	private void SetZSorting(){
		Vector3 initialPos = transform.localPosition;
		// Example: a base y of 5 with offset 0 gives z 0.05.
		transform.localPosition = new Vector3(
			initialPos.x, initialPos.y, baseTransform.position.y*SORTING_SCALE + zSortingOffset);
	}
	
}
