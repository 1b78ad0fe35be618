using UnityEngine;

/// <summary>
/// The tile shows only the up and left walls. The right and bottom edges come from the neighbouring
/// tiles.
/// </summary>
public class MazeTile : MonoBehaviour { //penghubung tile dari constructor (wall/up,left,floor)

	public GameObject wallUp;
	public GameObject wallLeft;
	public GameObject floor;
	public MazeGeneration.MazeCell data;
	
	/// <summary>
	/// The tile's walls are active by default and are only switched off here, where the cell's wall
	/// was carved.
	/// </summary>
	public void SetWall(MazeGeneration.MazeCell cell){ //parameter isinya referensi data MazeCell ketika tile up/left tidak ada(NULL) sekat tidak ditampilkan
		data = cell;
		if(cell.wallUp==null){
			wallUp.SetActive(false);
		}
		if(cell.wallLeft==null){
			wallLeft.SetActive(false);
		}
		Debug.Log("SET");
	}
}
