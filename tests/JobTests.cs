// One test a job of shared/JOBS.md, then the rules the jobs rest on, all through example/'s scenes
// and the stand-in's frame step.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using MazeGeneration;
using Xunit;

// The stand-in holds one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {

	private static GameScene Game (int enemies, int width = 6, int height = 6) {
		Random.InitState(3);
		Host.Begin(new[] { width, height }, enemies);
		SceneManager.LoadScene(1);
		Host.Wait(Host.frameStep);
		return Host.game;
	}
	
	private static (int, int) CellOf (GameScene game, Component thing) {
		Vector3 offset = thing.transform.position - (Vector3)game.Cell(0, 0);
		Assert.Equal(System.Math.Round(offset.x), offset.x, 4);
		Assert.Equal(System.Math.Round(offset.y), offset.y, 4);
		return ((int)System.Math.Round(offset.x), -(int)System.Math.Round(offset.y));
	}
	
	private static void AssertInside (GameScene game, Component thing) {
		var (x, y) = CellOf(game, thing);
		Assert.InRange(x, 0, (int)game.labyrinth.labyrinthSize.x - 1);
		Assert.InRange(y, 0, (int)game.labyrinth.labyrinthSize.y - 1);
	}
	
	private static Enemy EnemyAt (GameScene game, float distance) {
		Enemy enemy = Object.FindObjectsOfType<Enemy>().Single();
		enemy.transform.position = game.player.transform.position + new Vector3(distance, 0, 0);
		return enemy;
	}
	
	[Fact]
	public void MazeDataIsATreeOverEveryCellWithItsBorderKept () {
		MazeCell[,] cells = Game(0, 7, 5).labyrinth.generator.mazeCells;
		HashSet<MazeCell> reached = new HashSet<MazeCell> { cells[0, 0] };
		Queue<(int, int)> open = new Queue<(int, int)>(new[] { (0, 0) });
		while(open.Count > 0){
			var (x, y) = open.Dequeue();
			MazeCell cell = cells[x, y];
			foreach(var (carved, nextX, nextY) in new[] { (cell.wallRight == null, x + 1, y), (cell.wallDown == null, x, y + 1), (cell.wallLeft == null, x - 1, y), (cell.wallUp == null, x, y - 1) }){
				if(carved && reached.Add(cells[nextX, nextY])){
					open.Enqueue((nextX, nextY));
				}
			}
		}
		Assert.Equal(35, reached.Count);
		Assert.Equal(34, cells.Cast<MazeCell>().Count(cell => cell.wallRight == null) + cells.Cast<MazeCell>().Count(cell => cell.wallDown == null));
		Assert.All(Enumerable.Range(0, 7), x => Assert.True(cells[x, 0].wallUp != null && cells[x, 4].wallDown != null));
		Assert.All(Enumerable.Range(0, 5), y => Assert.True(cells[0, y].wallLeft != null && cells[6, y].wallRight != null));
	}
	
	[Fact]
	public void LabyrinthLogsTheCellsAndLaysATileForEachWithTheBorderRowAndColumn () {
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		GameScene game = Game(0, 4, 3);
		System.Console.SetOut(console);
		Assert.Equal(12, log.ToString().Split('\n').Count(line => line.StartsWith("Cell @")));
		MazeTile[] tiles = Object.FindObjectsOfType<MazeTile>();
		Assert.Equal(20, tiles.Length);
		foreach(MazeTile tile in tiles){
			var (x, y) = CellOf(game, tile);
			MazeCell cell = x < 4 && y < 3 ? game.labyrinth.generator.mazeCells[x, y] : null;
			Assert.Equal(cell != null, tile.floor.activeSelf);
			Assert.Equal(x < 4 && (y == 3 || cell.wallUp != null), tile.wallUp.activeSelf);
			Assert.Equal(y < 3 && (x == 4 || cell.wallLeft != null), tile.wallLeft.activeSelf);
		}
	}
	
	[Fact]
	public void CellLookUpTakesACellInsideTheGridAndIgnoresAnIndexPastIt () {
		GameScene game = Game(0, 4, 3);
		Host.Command("cell 3 2");
		Assert.Same(game.labyrinth.generator.mazeCells[3, 2], game.cellGetter.cell);
		game.cellGetter.x = 4;
		game.cellGetter.GetMazeCell();
		game.cellGetter.x = 0;
		game.cellGetter.y = 3;
		game.cellGetter.GetMazeCell();
		Assert.Same(game.labyrinth.generator.mazeCells[3, 2], game.cellGetter.cell);
	}
	
	[Fact]
	public void TitleStartsAndPlayOpensTheGame () {
		GameScene game = Game(0);
		Assert.Equal(new[] { "start" }, game.title.GetComponent<Animator>().triggers);
		Host.Command("play");
		Assert.Equal("hide", FogController.instance.animator.triggers.Last());
		Assert.True(game.pad.activeSelf);
		Assert.False(game.title.activeSelf);
	}
	
	[Fact]
	public void PadMovesThePlayerWhomTheCameraFollows () {
		GameScene game = Game(0);
		float startY = game.player.transform.position.y;
		Host.Command("play");
		Host.Command("down");
		Host.Command("wait 1");
		Vector3 at = game.player.transform.position;
		Assert.Equal(startY - 2, at.y, 3);
		Assert.Equal(-1, game.player.GetComponent<Animator>().GetFloat("y movement"));
		Assert.Equal(at.y * 0.01f, at.z, 5);
		Vector3 camera = Object.FindObjectsOfType<CameraController>().Single().transform.position;
		Assert.Equal((at.x, at.y), (camera.x, camera.y));
		Host.Command("stop");
		Host.Command("wait 0.5");
		Assert.Equal(at, game.player.transform.position);
	}
	
	[Fact]
	public void SpawnerPutsActiveEnemiesOnMazeCells () {
		GameScene game = Game(4);
		Enemy[] enemies = Object.FindObjectsOfType<Enemy>();
		Assert.Equal(4, enemies.Length);
		Assert.All(enemies, enemy => AssertInside(game, enemy));
	}
	
	[Fact]
	public void EnemyChasesAndHitsThePlayer () {
		GameScene game = Game(1);
		Enemy enemy = EnemyAt(game, 0.75f);
		Host.Command("wait 1.6");
		Assert.Same(game.player, enemy.targetPlayer);
		Assert.Equal(0.9f, game.player.health, 4);
		Assert.Equal(0.1f, game.overlay.color.a, 4);
		Assert.Contains("damage", DamageVisualizer.instance.animator.triggers);
	}
	
	[Fact]
	public void TenHitsShowGameOverAndRestartLaysTheGameAnew () {
		GameScene game = Game(0);
		Host.Command("play");
		Host.Command("right");
		for(int hit = 1; hit < 10; hit++){
			game.player.DoDamage();
		}
		Assert.True(game.player.isAlive);
		game.player.DoDamage();
		Assert.False(game.pad.activeSelf);
		Assert.Equal(Vector2.zero, game.player.movement.movementDirection);
		Assert.True(game.gameOver.activeSelf);
		Assert.Equal("show", FogController.instance.animator.triggers.Last());
		Host.Command("wait 2");
		Assert.True(game.overlay.color.a <= 0);
		Host.Command("restart");
		Assert.NotSame(game, Host.game);
		Assert.True(Host.game.title.activeSelf);
		Assert.Equal(1, Host.game.player.health);
	}
	
	[Fact]
	public void ReachingTheGoalWinsAndTheOutroFollows () {
		GameScene game = Game(2);
		game.goal.transform.position = game.player.transform.position + new Vector3(1, 0, 0);
		Host.Command("play");
		Host.Command("right");
		Host.Command("wait 1");
		Assert.True(game.victory.activeSelf);
		Assert.False(game.pad.activeSelf);
		Assert.False(game.noise.gameObject.activeSelf);
		Assert.Equal(Vector2.zero, game.player.movement.movementDirection);
		Assert.Empty(Object.FindObjectsOfType<Enemy>());
		Host.Command("outro");
		Assert.Equal(2, Host.scene);
	}
	
	[Fact]
	public void SceneSoundLoadsTheNextSceneWhenItsClipHasPlayed () {
		Host.Begin(null, 0);
		Host.Command("wait 1");
		AudioSource intro = Object.FindObjectsOfType<AudioSource>().Single();
		Assert.True(intro.isPlaying);
		Assert.Equal(0, Host.scene);
		Host.Command("wait 1.1");
		Assert.Equal(1, Host.scene);
	}
	
	[Fact]
	public void TriggerSoundChainsWhileThePlayerStaysAndStopsOnceItLeaves () {
		GameScene game = Game(1);
		AudioSource growl = EnemyAt(game, 2).GetComponent<AudioSource>();
		Host.Command("wait 0.1");
		Assert.True(growl.isPlaying);
		Host.Command("wait 1.6");
		Assert.True(growl.isPlaying);
		game.player.transform.position = new Vector3(50, 50, 0);
		Host.Command("wait 1.6");
		Assert.False(growl.isPlaying);
	}
	
	[Fact]
	public void NoisePlaysWhenThePlayerEntersThenMovesToAMazeCell () {
		GameScene game = Game(0);
		AssertInside(game, game.noise);
		game.noise.transform.position = game.player.transform.position = new Vector3(50, 50, 0);
		Host.Command("wait 0.1");
		Assert.True(game.noise.audioSource.isPlaying);
		Host.Command("wait 2");
		Assert.False(game.noise.audioSource.isPlaying);
		AssertInside(game, game.noise);
	}
	
	[Fact]
	public void EnemyMissesOutsideItsAttackRadiusAndGivesUpBeyondItsAgroRadius () {
		GameScene game = Game(1);
		Enemy enemy = EnemyAt(game, 2);
		Host.Command("wait 0.6");
		Assert.Equal(1, game.player.health);
		Assert.True(enemy.IsInvoking("Attack"));
		game.player.transform.position = new Vector3(50, 50, 0);
		Host.Command("wait 1");
		Assert.Null(enemy.targetPlayer);
		Assert.False(enemy.IsInvoking("Attack"));
	}
	
	[Fact]
	public void HealthRegeneratesThreeSecondsAfterTheLastHitUpToFull () {
		GameScene game = Game(0);
		game.player.DoDamage();
		Host.Command("wait 2");
		game.player.DoDamage();
		Host.Command("wait 2.9");
		Assert.Equal(0.8f, game.player.health, 4);
		Host.Command("wait 0.2");
		Assert.Equal(0.9f, game.player.health, 4);
		Host.Command("wait 3");
		Assert.Equal(1, game.player.health, 4);
	}
}
