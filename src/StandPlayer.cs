/*
 * Lets the player carry one bug at a time: touching a Bug while empty-handed destroys it, shows
 * ChatBugOb, plays AudioBug and adds 1 health and 1 score; touching a Baby while carrying hides it
 * again for 20 points.
 */
using UnityEngine;

public class StandPlayer: MonoBehaviour{
	public GameObject ChatBugOb;
	public static bool BugActiveBool;
    public AudioSource audio;
    public AudioClip AudioBug;

	void Start(){
		BugActiveBool = false;

	}
	void Update(){
	
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Bug") {
		// A bug touched while one is already carried is left alive.
		if (BugActiveBool == false) {
		ChatBugOb.SetActive(true);		
		Destroy (other.gameObject, 0f);
		BugActiveBool = true;
		PlayerMove.HealtPlayerInt += 1f;
		PlayerMove.ScoreGameInt += 1f;
          audio.PlayOneShot(AudioBug, 2);

		
		}
			
	}


		if (other.gameObject.tag == "Baby") {
			if (BugActiveBool == true) {
				ChatBugOb.SetActive(false);		
 
				BugActiveBool = false;
				PlayerMove.ScoreGameInt += 20f;
			}

		}


	}

}
