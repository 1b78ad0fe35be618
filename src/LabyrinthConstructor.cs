using UnityEngine;
using MazeGeneration;
public class LabyrinthConstructor : MonoBehaviour { // berisi class pembentuk labirin dari satu tile

	public MazeTile prefabTile;
	
	public MazeDataGenerator generator;
	/// <summary>
	/// This is in cells. The tile grid adds one extra column and one extra row.
	/// </summary>
	public Vector2 labyrinthSize = new Vector2(20,20); // menampung ukuran labirin x , y , 
	public float tileSize = 1f; // menampung ukuran satu tile
	
	void Start () {
		// The maze data must exist before the checks and tiles below read mazeCells.
		generator.GenerateMaze((int)labyrinthSize.x, (int)labyrinthSize.y);
		CheckMazeCell(); // mencatat dinding tiap cell ke log
		SetTiles();
	}
	
	private void SetTiles(){
		// Each tile draws only its up and left walls. The extra column and row supply the right
		// and bottom borders.
		int sizeX = generator.mazeCells.GetLength(0)+1;
		int sizeY = generator.mazeCells.GetLength(1)+1;
		
		Debug.Log(string.Format("size: {0} by {1}",sizeX,sizeY)); //membuat tiles sebanyak (x * y)
		
		// This centres the grid on the origin. For 21 tiles of size 1, the first centre is (-9.5,
		// 9.5).
		float initialX = (sizeX-1)*-tileSize/2 + tileSize/2;
		float initialY = (sizeY-1)*tileSize/2 - tileSize/2;
		
		Vector2 initialPos = new Vector2(initialX,initialY);
		
		for(int x=0;x<sizeX;x++){
			for(int y=0;y<sizeY;y++){
				MazeTile tile =CreateTile();
				// Grid y grows downward, so world y is negated.
				tile.transform.position = new Vector2(x*tileSize, y*-tileSize) + initialPos;
				
				if(x==sizeX-1){ // jika sizeX adalah tile terakhir kolom, maka dinding tile atas disembunyikan. hal sebaliknya akan terjadi
					// The extra right column keeps only its left wall, which forms the maze's
					// right border.
					tile.wallUp.SetActive(false);
				}
				if(y== sizeY-1){
					// The extra bottom row keeps only its up wall, which forms the bottom border.
					tile.wallLeft.SetActive(false);
				}
				
				if(x==sizeX-1 || y==sizeY-1){ // jika sizeX atau sizeY adalah tile terakhir, maka lantai tile disembunyikan
					// Border tiles have no cell behind them, so they get no floor and mazeCells is
					// not read out of range.
					tile.floor.SetActive(false);
				}else{
					MazeCell mazeCell = generator.mazeCells[x,y];
					tile.SetWall(mazeCell);
				}
			}
		}
		
	}
	
	private MazeTile CreateTile(){ //membuat gameobject prefab tile
		return Instantiate(prefabTile);
	}
	
	private void CheckMazeCell(){ // mencatat dinding tiap cell ke log
		
		int sizeX = generator.mazeCells.GetLength(0);
		int sizeY = generator.mazeCells.GetLength(1);
		
		for(int x=0; x<sizeX;x++){
			for(int y=0; y<sizeY; y++){
				MazeCell cell = generator.mazeCells[x,y];
				bool hasUp = cell.wallUp != null;
				bool hasDown = cell.wallDown != null;
				bool hasLeft = cell.wallLeft != null;
				bool hasRight = cell.wallRight != null;
				
				Debug.Log(string.Format("Cell @{0},{1} UP {2} \tDOWN {3} \tLEFT {4} \tRIGHT {5}",
					x,y,hasUp,hasDown,hasLeft,hasRight));
				
			}
		}
		
	}
	
}
