// The host's part that the Unity engine plays in the game: lays out scenes 0, 1 and 2, runs frames
// of a fixed step and turns typed commands into the screen's button presses.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using MazeGeneration;

public static class Host {

	public const float frameStep = 0.02f;
	public static int scene;
	/// <summary>
	/// Scene 1 while it is laid out, else null.
	/// </summary>
	public static GameScene game;
	private static int[] mazeSize;
	private static int enemyCount;
	
	/// <summary>
	/// A null size keeps the LabyrinthConstructor's own.
	/// </summary>
	public static void Begin (int[] size, int enemies) {
		mazeSize = size;
		enemyCount = enemies;
		SceneManager.layout = Layout;
		SceneManager.LoadScene(0);
	}
	
	private static void Layout (int index) {
		scene = index;
		game = null;
		if(index == 1){
			game = new GameScene(mazeSize, enemyCount);
		}else{
			AudioPlayScene sound = GameScene.Add<AudioPlayScene>(index == 0 ? "intro" : "outro");
			sound.clip = GameScene.Clip(sound.gameObject.name + " clip", 2f);
			sound.sceneToLoad = index == 0 ? 1 : 0;
		}
	}
	
	public static void Command (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			Run(words);
		} catch(Exception e) {
			// Unity logs a script's exception and goes on.
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
		Console.WriteLine(Status());
	}
	
	private static void Run (string[] words) {
		switch(words.FirstOrDefault()){
			case "play": Press(game?.title, () => game.title.GetComponent<TitleController>().Play()); break;
			case "up": Press(game?.pad, () => game.dpad.Up()); break;
			case "down": Press(game?.pad, () => game.dpad.Down()); break;
			case "left": Press(game?.pad, () => game.dpad.Left()); break;
			case "right": Press(game?.pad, () => game.dpad.Right()); break;
			case "stop": Press(game?.pad, () => game.dpad.Stop()); break;
			case "restart": Press(game?.gameOver, () => GameOver.instance.Reset()); break;
			case "outro": Press(game?.victory, () => VictoryController.instance.ShowOutro()); break;
			case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
			case "map": Console.Write(Map()); break;
			case "cell": LookUp(int.Parse(words[1]), int.Parse(words[2])); break;
			case null: break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}
	
	private static void Press (GameObject screen, Action button) {
		if(screen != null && screen.activeInHierarchy){
			button();
		}else{
			Console.WriteLine("that button is not on the screen");
		}
	}
	
	/// <summary>
	/// The goal's "finish" animation ends in an event that calls Columbarium.ShowFog.
	/// </summary>
	public static void Wait (float seconds) {
		for(int frame = (int)Math.Round(seconds / frameStep); frame > 0; frame--){
			Engine.Step(frameStep);
			if(game != null && game.goal.animator.triggers.Remove("finish")){
				game.goal.ShowFog();
			}
		}
	}
	
	private static void LookUp (int x, int y) {
		game.cellGetter.x = x;
		game.cellGetter.y = y;
		game.cellGetter.GetMazeCell();
		MazeCell cell = game.cellGetter.cell;
		Console.WriteLine(cell == null ? "no cell looked up yet" : string.Format("cell walls: up {0}, down {1}, left {2}, right {3}",
			cell.wallUp != null, cell.wallDown != null, cell.wallLeft != null, cell.wallRight != null));
	}
	
	/// <summary>
	/// The maze from the tiles' active walls: P the player, E an enemy, G the goal, N the noise source.
	/// </summary>
	public static string Map () {
		int width = (int)game.labyrinth.labyrinthSize.x, height = (int)game.labyrinth.labyrinthSize.y;
		char[][] rows = Enumerable.Range(0, 2 * height + 1).Select(_ => new string(' ', 3 * width + 1).ToCharArray()).ToArray();
		Vector2 origin = game.Cell(0, 0);
		Func<Component, (int, int)> index = thing => ((int)Math.Round(thing.transform.position.x - origin.x), (int)Math.Round(origin.y - thing.transform.position.y));
		foreach(MazeTile tile in UnityEngine.Object.FindObjectsOfType<MazeTile>()){
			var (x, y) = index(tile);
			rows[2 * y][3 * x] = '+';
			if(tile.wallUp.activeSelf){
				rows[2 * y][3 * x + 1] = rows[2 * y][3 * x + 2] = '-';
			}
			if(tile.wallLeft.activeSelf){
				rows[2 * y + 1][3 * x] = '|';
			}
		}
		Action<Component, char> mark = (thing, sign) => {
			var (x, y) = index(thing);
			if(thing.gameObject.activeInHierarchy && x >= 0 && y >= 0 && x < width && y < height){
				rows[2 * y + 1][3 * x + 1] = sign;
			}
		};
		Array.ForEach(UnityEngine.Object.FindObjectsOfType<Enemy>(), enemy => mark(enemy, 'E'));
		mark(game.noise, 'N');
		mark(game.goal, 'G');
		mark(game.player, 'P');
		return string.Join("\n", rows.Select(row => new string(row).TrimEnd())) + "\n";
	}
	
	public static string Status () {
		string status = string.Format(CultureInfo.InvariantCulture, "scene {0}, time {1:0.00} s", scene, Time.time);
		if(game == null){
			return status;
		}
		Vector3 at = game.player.transform.position, goal = game.goal.transform.position;
		string shown = string.Join(" ", new[] { ("title", game.title), ("pad", game.pad), ("game over", game.gameOver), ("victory", game.victory) }
			.Where(screen => screen.Item2.activeInHierarchy).Select(screen => screen.Item1));
		return status + string.Format(CultureInfo.InvariantCulture,
			", player ({0:0.00}, {1:0.00}) health {2:0.00}, shown: {3}, enemies {4}, goal ({5:0.00}, {6:0.00}), overlay alpha {7:0.00}",
			at.x, at.y, game.player.health, shown == "" ? "nothing" : shown, UnityEngine.Object.FindObjectsOfType<Enemy>().Length, goal.x, goal.y, game.overlay.color.a);
	}
}
