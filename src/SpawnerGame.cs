/*
 * Spawns enemies on two timers started at once in Start: bugs every 7 seconds and babies every 5.
 * The number and kind of bugs grow with PlayerMove.LevelGameInt, and babies are capped by the
 * shared baby count.
 */
using UnityEngine;

public class SpawnerGame: MonoBehaviour{

	public GameObject PrifabGameBug, PrifabGameBugKid, PrifabGameBaby;
	public Vector3 EnemyVT3 = new Vector3(0f, 0f, 0f);
	void Start(){
		InvokeRepeating ("SpawnGameBug", 0f, 7f);
		InvokeRepeating ("SpawnGameBaby", 0f, 5f);
	}
	void Update(){
	
	}

	//Bug
	void SpawnGameBug(){

		// Two passes per call: 2 bugs from level 1, 2 kid bugs from level 3 and 2 more from level
		// 6, so level 6 spawns 6 per call; the integer Random.Range gives x from -10 to 9.
		for (byte i = 0; i < 2; i++) {
			//1
			if (PlayerMove.LevelGameInt > 0f) {
				GameObject BugOb = Instantiate (PrifabGameBug, new Vector3 (Random.Range (-10, 10), Random.Range (-0.5f, -2f), 0), Quaternion.identity);
			
				BugOb.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (0.05f, 0f, 0f));
				BugOb.GetComponent<Rigidbody2D> ().AddForce (EnemyVT3, ForceMode2D.Impulse); 

				BugOb.transform.localScale = new Vector3 (-1f, 1f, 1f);
			}

			//2
			if (PlayerMove.LevelGameInt >= 3f) {
				GameObject BugOb = Instantiate (PrifabGameBugKid, new Vector3 (Random.Range (-10, 10), Random.Range (-1f, -2f), 0), Quaternion.identity);

				BugOb.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (-0.01f, 0f, 0f));
				// This group gets the negated impulse and unmirrored scale, so it faces and pushes
				// the other way.
				BugOb.GetComponent<Rigidbody2D> ().AddForce (-EnemyVT3, ForceMode2D.Impulse); 

				BugOb.transform.localScale = new Vector3 (1f, 1f, 1f);
			}

			//3
			if (PlayerMove.LevelGameInt >= 6f) {
				GameObject BugOb = Instantiate (PrifabGameBugKid, new Vector3 (Random.Range (-10, 10), Random.Range (-1f, -2f), 0), Quaternion.identity);

				BugOb.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (0.01f, 0f, 0f));
				BugOb.GetComponent<Rigidbody2D> ().AddForce (EnemyVT3, ForceMode2D.Impulse); 

				BugOb.transform.localScale = new Vector3 (-1f, 1f, 1f);
			}

		}

	}


	//Baby
	void SpawnGameBaby(){

		for (int i = 0; i < 1; i++) {
			// At level 4, BabyInt 0 and 1 spawn, then PlayerMove's Update turns the flag false at
			// 2.
			if (PlayerMove.BabyIntBool == true && PlayerMove.BabyInt <= PlayerMove.LevelGameInt / 2f) {
				Instantiate (PrifabGameBaby, new Vector3 (Random.Range (-6, 6), Random.Range (-1f, -1.5f), 0), Quaternion.identity);
				PlayerMove.BabyInt += 1;
			}
		}

	}


}
