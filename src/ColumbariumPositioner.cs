/*
 * At Start, puts the columbarium on a random labyrinth cell, using the same centring math as the
 * tile layout.
 */
using UnityEngine;

public class ColumbariumPositioner : MonoBehaviour {

	public LabyrinthConstructor constructor;
	public Transform columbarium;
	
	void Start () {
		SetPosition();
	}
	
	private void SetPosition(){
		int x = Random.Range(0,(int)constructor.labyrinthSize.x);
		int y = Random.Range(0,(int)constructor.labyrinthSize.y);
		
		int sizeX = (int)constructor.labyrinthSize.x+1;
		int sizeY = (int)constructor.labyrinthSize.y+1;
		
		// Example: size 20 and tile 1 give sizeX 21, initialX -10 + 0.5 = -9.5 and initialY 9.5.
		float initialX = (sizeX-1)*-constructor.tileSize/2 + constructor.tileSize/2;
		float initialY = (sizeY-1)*constructor.tileSize/2 - constructor.tileSize/2;
		
		Vector2 initialPos = new Vector2(initialX,initialY);
		
		// x steps right and y steps down from that top-left cell.
		columbarium.position =
			 new Vector2(x*constructor.tileSize, y*-constructor.tileSize) + initialPos; // mengatur posisi
		
	}
	
}
