// Scene 1, the game, laid out from the real classes with their fields set as the Unity scene would.
using UnityEngine;
using UnityEngine.UI;
using MazeGeneration;

public class GameScene {

	public GameObject title, pad, gameOver, victory;
	public DirectionalPad dpad;
	public Player player;
	public LabyrinthConstructor labyrinth;
	public TestMazeCellGetter cellGetter;
	public Columbarium goal;
	public Image overlay;
	public EnvironmentNoise noise;
	
	public GameScene (int[] size, int enemyCount) {
		FogController fog = Add<FogController>("fog");
		fog.animator = Animate(fog);
		DamageVisualizer blood = Add<DamageVisualizer>("blood overlay");
		blood.bloodOverlay = overlay = blood.gameObject.AddComponent<Image>();
		blood.animator = Animate(blood);
		GameOver over = Add<GameOver>("game over");
		over.animator = Animate(over);
		over.contents = gameOver = Child("game over screen", over.transform, false);
		VictoryController win = Add<VictoryController>("victory");
		win.animator = Animate(win);
		win.contents = victory = Child("victory screen", win.transform, false);
		TitleController titleScreen = Add<TitleController>("title");
		titleScreen.animator = Animate(titleScreen);
		title = titleScreen.gameObject;
		pad = titleScreen.dpadCanvas = new GameObject("pad canvas");
		pad.SetActive(false);
		dpad = pad.AddComponent<DirectionalPad>();
		
		MazeDataGenerator generator = Add<MazeDataGenerator>("maze");
		labyrinth = generator.gameObject.AddComponent<LabyrinthConstructor>();
		labyrinth.generator = generator;
		labyrinth.prefabTile = TilePrefab();
		if(size != null){
			labyrinth.labyrinthSize = new Vector2(size[0], size[1]);
		}
		cellGetter = generator.gameObject.AddComponent<TestMazeCellGetter>();
		cellGetter.generator = generator;
		
		player = Add<Player>("player");
		player.gameObject.tag = "Player";
		CharacterMovement movement = dpad.movement = player.movement = player.gameObject.AddComponent<CharacterMovement>();
		movement.movementSpeed = 2f;
		player.dpadCanvas = pad;
		Circle(player.gameObject, 0.25f);
		AnimationController animation = player.gameObject.AddComponent<AnimationController>();
		animation.animator = Animate(player);
		animation.movement = movement;
		player.gameObject.AddComponent<CharacterZSorter>().baseTransform = player.transform;
		player.transform.position = Cell(0, 0);
		blood.player = player;
		Add<CameraController>("camera").targetTransform = player.transform;
		
		EnemySpawner spawner = Add<EnemySpawner>("enemy spawner");
		spawner.enemyPrefab = EnemyPrefab();
		spawner.enemyCount = enemyCount;
		spawner.constructor = labyrinth;
		
		goal = Add<Columbarium>("columbarium");
		goal.animator = Animate(goal);
		goal.dpadCanvas = pad;
		goal.characterMovement = movement;
		Circle(goal.gameObject, 0.25f);
		ColumbariumPositioner positioner = goal.gameObject.AddComponent<ColumbariumPositioner>();
		positioner.constructor = labyrinth;
		positioner.columbarium = goal.transform;
		
		noise = Add<EnvironmentNoise>("noise");
		noise.constructor = labyrinth;
		noise.audioSource = noise.gameObject.AddComponent<AudioSource>();
		noise.audios = new[] { Clip("wind", 2f), Clip("whisper", 1.5f) };
		Circle(noise.gameObject, 1f);
		goal.hiddenObjectsOnComplete = new[] { noise.gameObject };
	}
	
	/// <summary>
	/// The centre of maze cell (x, y), as the game's own scripts place things.
	/// </summary>
	public Vector2 Cell (int x, int y) {
		return new Vector2(x - labyrinth.labyrinthSize.x / 2 + 0.5f, labyrinth.labyrinthSize.y / 2 - 0.5f - y);
	}
	
	private MazeTile TilePrefab () {
		MazeTile tile = new GameObject("tile") { isPrefab = true }.AddComponent<MazeTile>();
		tile.wallUp = Child("wall up", tile.transform, true);
		tile.wallLeft = Child("wall left", tile.transform, true);
		tile.floor = Child("floor", tile.transform, true);
		return tile;
	}
	
	private GameObject EnemyPrefab () {
		GameObject enemyObject = new GameObject("enemy") { isPrefab = true };
		enemyObject.SetActive(false);
		Enemy enemy = enemyObject.AddComponent<Enemy>();
		enemy.agroRangeCollider = Circle(enemyObject, 3f);
		enemy.attackRangeCollider = Circle(enemyObject, 0.5f);
		AudioTriggerController growl = enemyObject.AddComponent<AudioTriggerController>();
		growl.audioSource = enemyObject.AddComponent<AudioSource>();
		growl.audios = new[] { Clip("growl", 1f), Clip("snarl", 1.5f) };
		return enemyObject;
	}
	
	public static T Add<T> (string name) where T : Component {
		return new GameObject(name).AddComponent<T>();
	}
	
	public static AudioClip Clip (string name, float length) {
		return new AudioClip { name = name, length = length };
	}
	
	private static Animator Animate (Component owner) {
		return owner.gameObject.AddComponent<Animator>();
	}
	
	private static CircleCollider2D Circle (GameObject owner, float radius) {
		CircleCollider2D circle = owner.AddComponent<CircleCollider2D>();
		circle.radius = radius;
		return circle;
	}
	
	private static GameObject Child (string name, Transform parent, bool active) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		child.SetActive(active);
		return child;
	}
}
