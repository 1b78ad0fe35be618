/*
 * Copies the generator's cell at x,y into the cell field when x and y are not beyond the grid's
 * upper bounds.
 */
using UnityEngine;

public class TestMazeCellGetter : MonoBehaviour { // test program

	public int x;
	public int y;
	
	public MazeGeneration.MazeDataGenerator generator;
	public MazeGeneration.MazeCell cell;
	
	public void GetMazeCell(){
		if(x>generator.gridX-1 || y>generator.gridY-1){
			return;
		}
		
		cell = generator.mazeCells[x,y];
	}
}
