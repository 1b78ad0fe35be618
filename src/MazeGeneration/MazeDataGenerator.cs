using System.Collections.Generic;
using UnityEngine;

namespace MazeGeneration{
	
/// <summary>
/// A null wall field means that wall was carved away.
/// </summary>
public class MazeCell{ // cell disini merupakan keadaan cell saat dicek jika di-wall remove maka diset NULL. contohnya saat wallUp maka wall tadi pasti disetNULL alhasil tidak ada wall up
	public HorizontalWall wallUp;
	public HorizontalWall wallDown;
	public VerticallWall wallLeft;
	public VerticallWall wallRight;
	public bool isPartOfMaze;
	
	/// <summary>
	/// The comparison is by reference, because a shared wall object is the same instance on both
	/// neighbouring cells.
	/// </summary>
	public void RemoveWall(Wall wall) {
		if(wall == wallUp){ // jika wall sama dengan wallUp maka wallUp diset NULL
			wallUp = null;
		}
		
		if(wall == wallDown){ // jika wall sama dengan wallDown maka wallDown diset NULL
			wallDown = null;
		}
		
		if(wall == wallLeft){ // jika wall sama dengan wallLeft maka wallLeft diset NULL
			wallLeft = null;
		}
		
		if(wall == wallRight){ // jika wall sama dengan wallRight maka wallRight diset NULL
			wallRight = null;
		}
	}
}

/// <summary>
/// The base class has no neighbours, so it never reports an unvisited cell.
/// </summary>
public class Wall{ // membatasi ruang grid agar tidak keluar/bebas. dalam algoritma, kurang lebih memeriksa grid cells ke atas/bawah/kiri/kanan.
	public string wallInfo;
	
	public virtual bool HasUnvisitedCell(){
		return false;
	}
	
	public virtual void MarkWallsAsVisited(){}
	
	public virtual MazeCell GetUnvisitedMazeCell(){
		return null;
	}
	
	public virtual void RemoveWallReferences(){}
	
}

/// <summary>
/// A horizontal wall sits between a cell above and a cell below. A border wall links only one cell.
/// </summary>
public class HorizontalWall : Wall{ // untuk mengecek apakah ada sisi tembok tile atau tidak. digunakan sebagai pembatas labirin
	private MazeCell cellUp;
	private MazeCell cellDown;
	
	public void Link(MazeCell cell, bool isUp){ // Link() menghubungkan tembok dengan cell di sisi atas/bawah
		if(isUp){
			cellUp = cell;
		}else{
			cellDown = cell;
		}
	}
	
	/// <summary>
	/// This is true if either side is still outside the maze.
	/// </summary>
	public override bool HasUnvisitedCell(){ // isPartOfMaze
		bool hasUnvisitedCell = false;
		
		if(cellUp != null && !cellUp.isPartOfMaze){
			hasUnvisitedCell = true;
		}
		
		if(cellDown != null && !cellDown.isPartOfMaze){ // jika cellDown ada dan isPartOfMaze sama dengan false maka
			hasUnvisitedCell = true;
		}
		return hasUnvisitedCell;
	}
	
	public override MazeCell GetUnvisitedMazeCell(){
		if(cellUp != null && !cellUp.isPartOfMaze){
			return cellUp;
		}
		if(cellDown != null && !cellDown.isPartOfMaze){
			return cellDown;
		}
		return null;
	}
	
	/// <summary>
	/// Both sides must be linked. Border walls never get here, because their only cell is already
	/// in the maze when they are listed.
	/// </summary>
	public override void RemoveWallReferences(){
		cellUp.RemoveWall(this);
		cellDown.RemoveWall(this);
	}
}

/// <summary>
/// A vertical wall sits between a left cell and a right cell.
/// </summary>
public class VerticallWall : Wall{ // fungsi wall pada arah x
	
	private MazeCell cellLeft;
	private MazeCell cellRight;
	
	public void Link(MazeCell cell, bool isLeft){
		if(isLeft){
			cellLeft = cell;
		}else{
			cellRight = cell;
		}
	}
	
	public override bool HasUnvisitedCell(){
		bool hasUnvisitedCell = false;
		
		if(cellLeft != null && !cellLeft.isPartOfMaze){
			hasUnvisitedCell = true;
		}
		if(cellRight != null && !cellRight.isPartOfMaze){
			hasUnvisitedCell = true;
		}
		
		return hasUnvisitedCell;
	}
	
	public override MazeCell GetUnvisitedMazeCell(){
		if(cellLeft != null && !cellLeft.isPartOfMaze){
			return cellLeft;
		}
		if(cellRight != null && !cellRight.isPartOfMaze){
			return cellRight;
		}
		return null;
	}
	
	public override void RemoveWallReferences(){
		cellLeft.RemoveWall(this);
		cellRight.RemoveWall(this);
	}
}

/// <summary>
/// Builds the maze data by randomized Prim's algorithm over a gridX by gridY grid.
/// </summary>
public class MazeDataGenerator : MonoBehaviour { // ketentuan pembentuk grid

	private int wallCounter;
	
	public int gridX; //  pembentukan grid per kolom/baris
	public int gridY;
	public MazeCell[,] mazeCells;
	public List<Wall> walls;
	
	private void GenerateGrid(){
		mazeCells = new MazeCell[gridX,gridY];
		
		// Cells must exist before any wall can link them.
		PopulateCells(); // menyimpan sekumpulan cell berdasarkan variable gridX dan gridY
		PopulateLeftWalls();
		PopulateRightWalls();
		PopulateTopWalls();
		PopulateBotWalls();
	}
	private void PopulateCells(){
		for(int x=0;x<gridX;x++){
			for(int y=0;y<gridY;y++){
				mazeCells[x,y]=new MazeCell();
			}
		}
	}
	
	/// <summary>
	/// Order matters. Left walls come first so each right pass can reuse the neighbour's wall
	/// object instead of creating a second one.
	/// </summary>
	private void PopulateLeftWalls(){
		for(int x = 0; x<gridX;x++){ // populate wall/sekat,tiap cell membuat sekat/tembok
			for(int y=0;y<gridY;y++){
				MazeCell mz = mazeCells[x,y];
				
				MazeCell leftCell = GetCellLeft(x,y);
				
				// Reusing the neighbour's wall makes one object shared by both cells. Carving it
				// then opens the gap from both sides.
				if(leftCell != null && leftCell.wallRight != null){ // cek peresmian wall kiri/kanan tile dlm bentuk NULL/object
					mz.wallLeft = leftCell.wallRight;
				}else{
					mz.wallLeft= new VerticallWall();
				}
				// This cell lies right of its left wall, so it is linked as the right side.
				mz.wallLeft.Link(mz,false); // membuat object variable wallLeft
			}
		}
	}
	
	private void PopulateRightWalls(){
		for(int x = 0; x<gridX;x++){ // populate wall/sekat,tiap cell membuat sekat/tembok
			for(int y=0;y<gridY;y++){
				MazeCell mz = mazeCells[x,y];
				
				MazeCell rightCell = GetCellRight(x,y);
				
				if(rightCell != null && rightCell.wallLeft != null){ // cek peresmian wall kanan/kiri tile dlm bentuk NULL/object
					mz.wallRight = rightCell.wallLeft;
				}else{
					mz.wallRight = new VerticallWall();
				}
				// This cell lies left of its right wall.
				mz.wallRight.Link(mz,true); // membuat object variable wallRight
			}
		}
	}
	
	private void PopulateTopWalls(){
		for(int x = 0; x<gridX;x++){ // populate wall/sekat,tiap cell membuat sekat/tembok
			for(int y=0;y<gridY;y++){
				MazeCell mz = mazeCells[x,y];
				
				// Up is y - 1. Index y grows downward, matching the tile layout.
				MazeCell topCell = GetCellUp(x,y);
				
				if(topCell !=null && topCell.wallDown != null){ // cek peresmian wall atas/bawah tile dlm bentuk NULL/object
					mz.wallUp = topCell.wallDown;
				}else{
					mz.wallUp = new HorizontalWall();
				}
				// This cell is below its up wall.
				mz.wallUp.Link(mz,false); // membuat object variable wallUp
			}
		}
	}
	
	private void PopulateBotWalls(){
		for(int x = 0; x<gridX;x++){ // populate wall/sekat,tiap cell membuat sekat/tembok
			for(int y=0;y<gridY;y++){
				MazeCell mz = mazeCells[x,y];
				
				MazeCell botCell = GetCellDown(x,y); // cek peresmian wall bawah/atas  tile dlm bentuk NULL/object
				
				if(botCell !=null && botCell.wallUp != null){
					mz.wallDown = botCell.wallUp;
				}else{
					mz.wallDown = new HorizontalWall();
				}
				
				// This cell is above its down wall.
				mz.wallDown.Link(mz,true); // membuat object variable wallDown
			}
		}
	}
	
	/// <summary>
	/// Returns null outside the grid, and a new border wall is made there.
	/// </summary>
	private MazeCell GetCellLeft(int centerX, int centerY){ // ketika tile pada kolom paling kiri, maka tidak ada yang bisa dideklarasikan maka output NULL sehingga tidak terbentuk sekat kiri
		int x = centerX-1;
		int y = centerY;
		
		if(x<0 || y<0){ // untuk nilai x/y yg ditengah tetap akan mengembalikan nilai/ didapat dari generate grid
			return null;
		}
		
		if(x>gridX-1 || y> gridY-1){
			return null;
		}
		
		return mazeCells[x,y];
	}
	
	private MazeCell GetCellRight(int centerX, int centerY){ // hal yg sama berlaku untuk membuat sekat kanan
		int x = centerX+1;
		int y = centerY;
		
		if(x<0 || y<0){
			return null;
		}
		
		if(x>gridX-1 || y> gridY-1){
			return null;
		}
		
		return mazeCells[x,y];
	}
	
	private MazeCell GetCellUp(int centerX, int centerY){ // hal yg sama berlaku untuk membuat sekat atas
		int x = centerX;
		int y = centerY-1;
		
		if(x<0 || y<0){
			return null;
		}
		
		if(x>gridX-1 || y> gridY-1){
			return null;
		}
		
		return mazeCells[x,y];
	}
	
	private MazeCell GetCellDown(int centerX, int centerY){ // hal yg sama berlaku untuk membuat sekat bawah
		int x = centerX;
		int y = centerY+1;
		
		if(x<0 || y<0){
			return null;
		}
		
		if(x>gridX-1 || y> gridY-1){
			return null;
		}
		
		return mazeCells[x,y];
	}
	
	public void GenerateMaze(int x, int y){
		gridX = x; // ganti default value x by constructor value
		gridY = y; // ganti default value y by constructor value
		Debug.Log(string.Format("Generating maze: {0} by {1}",x,y));
		GenerateGrid();
		
		// The maze can start from any cell. Every cell is still reached, because the frontier
		// grows until no walls remain.
		int firstX = UnityEngine.Random.Range(0,gridX);
		int firstY = UnityEngine.Random.Range(0,gridY);
		
		MazeCell mz = mazeCells[firstX,firstY];
		mz.isPartOfMaze = true; // kelak menjadi part dari maze
		// The frontier holds walls that touch at least one cell already in the maze.
		walls = new List<Wall>();
		
		AddCellWallsToList(mz);
		StartMazePathGeneration();
	}
	
	private void StartMazePathGeneration(){ // membuat gundukan tile yg pada akhirnya mengumpulkan satu persatu tile hingga suatu walls selesai di list
		// Each pass carves the wall only if it leads to a new cell, then adds that cell's walls.
		// This keeps the maze a tree with no loops.
		while(walls.Count>0){
			int rand = UnityEngine.Random.Range(0,walls.Count);
			Wall targetWall = walls[rand];
			
			
			if(targetWall.HasUnvisitedCell() ){ // Condition 1
				MazeCell unvisitedCell = targetWall.GetUnvisitedMazeCell(); // mereferensikan variable cell pada MazeCell
				
				targetWall.RemoveWallReferences(); // menghapus sekat berdasarkan targetWall
				
				Debug.Log("removing wall");
				
				if(unvisitedCell != null) // Condition 2!=NULL
				{
					unvisitedCell.isPartOfMaze=true; // ketika kedua condition diatas terpenuhi dan bernilai True
					AddCellWallsToList(unvisitedCell); // maka akan mengganti inner class MazeCell status isPartOfMaze by = TRUE dalam   AddCellWallsToList(unvisitedCell);
					
				}
				targetWall = null;
			}
			
			// A wall with both sides already in the maze stays uncarved. It will fail the check
			// above and be removed on a later pass.
			walls.Remove(targetWall);
		}
	}
	
	/// <summary>
	/// Shared walls are added once. Contains is a linear search, so this step costs time that grows
	/// with the list.
	/// </summary>
	private void AddCellWallsToList(MazeCell cell){
		
		if(!walls.Contains(cell.wallUp)){
			walls.Add(cell.wallUp);
		}
		if(!walls.Contains(cell.wallDown)){
			walls.Add(cell.wallDown);
		}
		if(!walls.Contains(cell.wallLeft)){
			walls.Add(cell.wallLeft);
		}
		if(!walls.Contains(cell.wallRight)){
			walls.Add(cell.wallRight);
		}
		
		
	}
}
}
