/*
 * A trigger sound that starts on a random labyrinth cell and moves to another random cell after
 * each clip it plays. Its override never schedules OnPlayEnd, so it plays one clip per entry.
 */
using UnityEngine;

public class EnvironmentNoise : AudioTriggerController {

	public LabyrinthConstructor constructor;
	
	private Vector2 initialPos;
	
	void Start () {
		SetInitialPosition();
		RandomizePosition();
	}
	
	void SetInitialPosition(){
		int sizeX = (int)constructor.labyrinthSize.x+1;
		int sizeY = (int)constructor.labyrinthSize.y+1;
		
		float initialX = (sizeX-1)*-constructor.tileSize/2 + constructor.tileSize/2;
		float initialY = (sizeY-1)*constructor.tileSize/2 - constructor.tileSize/2;
		initialPos = new Vector2(initialX,initialY);
		
	}
	
	public Vector2 GetRandomPosition(){ // posisi random sumber suara di labirin
		int x = Random.Range(0,(int)constructor.labyrinthSize.x);
		int y = Random.Range(0,(int)constructor.labyrinthSize.y);
		
		return new Vector2 (x*constructor.tileSize,y*-constructor.tileSize) + initialPos;
	}
	
	protected override void PlayRandomSound(){
		if(!audioSource.isPlaying){
			int rand = Random.Range(0, audios.Length);
			audioSource.clip = audios[rand];
			audioSource.Play();
			
			// The move waits for the clip's full length, so the clip ends where it began.
			Invoke("RandomizePosition", audios[rand].length);
		}
	}
	
	public void RandomizePosition(){
		transform.position = GetRandomPosition();
	}
}
