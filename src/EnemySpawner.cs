/*
 * At Start, finds the centre of the grid's top-left cell from the labyrinth size and tile size. It
 * then creates enemyCount copies of the prefab, each on a random cell.
 */
using UnityEngine;

public class EnemySpawner : MonoBehaviour {

	public int enemyCount; //untuk jumlah musuh
	public GameObject enemyPrefab;
	public LabyrinthConstructor constructor; //menagtur konsistensi jalan player dan enemy 
	private Vector2 initialPos;
	
	/// <summary>
	/// SetInitialPosition must run first, because GetRandomPosition adds initialPos.
	/// </summary>
	public void Start(){
		SetInitialPosition();
		StartSpawn();
	}
	
	private void SetInitialPosition(){ // fungsi random pada spawn enemy
		int sizeX = (int)constructor.labyrinthSize.x+1;
		int sizeY = (int)constructor.labyrinthSize.y+1;
		
		float initialX = (sizeX-1)*-constructor.tileSize/2 + constructor.tileSize/2;
		float initialY = (sizeY-1)*constructor.tileSize/2 - constructor.tileSize/2;
		initialPos = new Vector2(initialX,initialY);
		
	}
	
	public Vector2 GetRandomPosition(){ // fungsi random pada spawn enemy
		// Integer Random.Range excludes its maximum, so x and y are cell indices from 0 to size
		// minus one.
		int x = Random.Range(0,(int)constructor.labyrinthSize.x);
		int y = Random.Range(0,(int)constructor.labyrinthSize.y);
		
		return new Vector2 (x*constructor.tileSize,y*-constructor.tileSize) + initialPos;
	}
	
	private void StartSpawn(){
		for(int i = 0; i<enemyCount; i++){
			GameObject enemy = SpawnEnemy();
			enemy.transform.position = GetRandomPosition();
		}
	}
	
	public GameObject SpawnEnemy(){
		GameObject go = Instantiate(enemyPrefab);
		go.SetActive(true);
		return go;
	}

}
