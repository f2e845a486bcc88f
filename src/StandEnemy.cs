/*
 * When a Bug-tagged object touches it, destroys the bug, adds 1 to the linked enemy's
 * HealthEnemyInt and takes 1 + level from the score, e.g. 4 at level 3.
 */
using UnityEngine;

public class StandEnemy: MonoBehaviour{
	public EnemyMove _EnemyMove;

	void Start(){
	
	}
	void Update(){
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Bug") {
		
			_EnemyMove.HealthEnemyInt += 1;
			PlayerMove.ScoreGameInt -= 1 + PlayerMove.LevelGameInt;

			Destroy (other.gameObject, 0f);
		}
	}



}
