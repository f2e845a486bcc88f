/*
 * On entering a trigger tagged PointEnemy, plays the clip and spawns BoolEnemy taken from the
 * Player object's PlayerMove, then lowers health and score.
 */
using UnityEngine;

public class PlayerShootTrue: MonoBehaviour{
	void Start(){
	
	}
	void Update(){
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "PointEnemy") {
			
			GameObject.Find("Player").GetComponent<PlayerMove>().audio.PlayOneShot(GameObject.Find("Player").GetComponent<PlayerMove>().TruePlayClip, 1);
			Instantiate(GameObject.Find("Player").GetComponent<PlayerMove>().BoolEnemy, gameObject.transform.position, transform.rotation);
			// At level 4 this removes (4 + 2) / 2 = 3 health.
			PlayerMove.HealtPlayerInt -= (PlayerMove.LevelGameInt + 2f)/2f;
			PlayerMove.ScoreGameInt -= 10f;
		}
	}



}
