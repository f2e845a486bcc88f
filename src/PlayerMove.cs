/*
 * Moves the player from on-screen button handlers and a per-frame update, and keeps score, health,
 * level and baby count in static fields that the spawner and trigger scripts also change. Each
 * button sets action flags, swaps which pose object is active, loads per-frame offsets into
 * PositonX/PositonY and restarts the StopMoveInt countdown. Update adds those offsets to
 * MovePlayer, refreshes the HUD, clamps health and returns to standing when the countdown runs
 * out.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMove: MonoBehaviour{

	public Transform MovePlayer;
	public GameObject StandPlayer, RunPlayer, ShootPlayer, JumpePlayer, DownPlayer,NockPlayer;
	public static float PositonX, PositonY,  StopMoveInt,HitShootInt;
	public static float HealtPlayerInt, LevelGameInt,AddLevelGameInt, Timeleft, ScoreGameInt, BugInt,BabyInt;
	public static bool JumpBool, LeftBool, RightBool, ShootBool, DownBool, StopBool,BugIntBool,BabyIntBool,PlayerNockBool;
	public float GravityScale; 
	public Image HealthImage;

	public Text LevelGameText, TimeleftText, ScoreText,AddLevelGameText;
  
  public AudioSource audio;
  public AudioClip TruePlayClip;

  public Transform BoolPlayer, BoolEnemy;

	void Start(){
	
		//Health
		HealtPlayerInt = 100f;

		// The static outlives this component, so a level above 1 from earlier play is kept;
		// ScoreGameInt is not reset here at all.
		if (LevelGameInt <= 1f) {
			LevelGameInt = 1f;
		}

		//Stop
		StopMoveInt = 2f;

		//moveX-Y
		PositonX = 0f;
		PositonY = 0f;
		HitShootInt = 0f;


		LeftBool = false;
		RightBool = false;
		JumpBool = false;
		DownBool = false;
		// StopBool starts true, blocking the jump, shoot and down branches until a button press or
		// the first countdown expiry, about two seconds in, clears it.
		StopBool = true;
		ShootBool = false;

		RunPlayer.SetActive (false);
		StandPlayer.SetActive (true);
		JumpePlayer.SetActive (false);
		ShootPlayer.SetActive (false);
		DownPlayer.SetActive (false);
		NockPlayer.SetActive (false);
		BugIntBool = true;

		BabyInt = 0f;

		AddLevelGameInt = 0f;
		Timeleft = 0f;
		AddLevelGameInt = 0f;

	}


	void Update(){
	

		// A time scale of 0 freezes movement, the countdown and the clock, while the knock and
		// fall checks below still run.
		if (Time.timeScale > 0) {

			
			// Logics Health
			HealthImage.fillAmount = HealtPlayerInt / 100f;

			LevelGameText.text = LevelGameInt.ToString ();

			TimeleftText.text = Mathf.Round (Timeleft).ToString ();

			ScoreText.text = ScoreGameInt.ToString ();

			AddLevelGameText.text = AddLevelGameInt.ToString ();

			

			//Logics Move

			if (HealtPlayerInt <= 0f) {
				HealtPlayerInt = 0f;
				ManagerGame.OverTrue = true;

			}

			if (HealtPlayerInt >= 100f) {
				HealtPlayerInt = 100f;
			}

			// At level 4 the limit is 2: once BabyInt reaches 2 the flag turns false and
			// SpawnerGame stops adding babies.
			if (BabyInt >= LevelGameInt / 2f) {
				BabyIntBool = false;
			} else {
				BabyIntBool = true;
			}

			StopMoveInt -= Time.deltaTime;

			Timeleft += Time.deltaTime;

			// Reapplied each frame so the 4 set by a shooting dash holds until the countdown
			// reset, a jump or a down press puts it back to 1.
			MovePlayer.GetComponent<Rigidbody2D> ().gravityScale = GravityScale;
				
			//LEFT
			if (LeftBool && !JumpBool) {
				// Offsets are added once per frame, not scaled by deltaTime, and the branches are
				// not exclusive: after DownButton while facing left, both this and the DOWN branch
				// add -0.05, moving -0.1 per frame.
				MovePlayer.transform.position = new Vector3 (PositonX + MovePlayer.transform.position.x, PositonY + MovePlayer.transform.position.y, 0f);
			}
			//RIGHT
			if (RightBool && !JumpBool) {
				MovePlayer.transform.position = new Vector3 (PositonX + MovePlayer.transform.position.x, PositonY + MovePlayer.transform.position.y, 0f);
			}

			//JUMP
			if (JumpBool && !StopBool) {
				// Horizontal drift is multiplied by 8, so the ±0.01 from JumptButton becomes ±0.08
				// per frame beside the 0.12 rise.
				MovePlayer.transform.position = new Vector3 (PositonX * 8f + MovePlayer.transform.position.x, PositonY + MovePlayer.transform.position.y, 0f);
			}

			//SHOOT
			if (ShootBool && !StopBool) {
				MovePlayer.transform.position = new Vector3 (PositonX + MovePlayer.transform.position.x, PositonY + MovePlayer.transform.position.y, 0f);
			}

			//DOWN
			if (DownBool && !StopBool) {
				MovePlayer.transform.position = new Vector3 (PositonX + MovePlayer.transform.position.x, PositonY + MovePlayer.transform.position.y, 0f);
			}

			//STOPPLAYER
			if (StopMoveInt <= 0f) {
				// Zeroing the offsets stops every branch above from moving the player even though
				// the direction and action flags stay set.
				StopBool = false;
				PositonX = 0f;
				PositonY = 0f;
				HitShootInt = 0f;

				StandPlayer.SetActive (true);
				RunPlayer.SetActive (false);
				JumpePlayer.SetActive (false);
				ShootPlayer.SetActive (false);
				DownPlayer.SetActive (false);

				MovePlayer.transform.rotation = Quaternion.Euler (0, 0, 0);
				GravityScale = 1f;
			}

		}

		// Three seconds after the countdown reaches zero, the knock state clears.
		if (StopMoveInt <= -3f) {
			PlayerNockBool = false;
		}

		if (PlayerNockBool == true) {

			StandPlayer.SetActive (false);
			RunPlayer.SetActive (false);
			JumpePlayer.SetActive (false);
			ShootPlayer.SetActive (false);
			DownPlayer.SetActive (false);
			NockPlayer.SetActive (true);

		}

		if (PlayerNockBool == false) {
			NockPlayer.SetActive (false);

		}

		//Park
		if (transform.position.y < -5f) {
			transform.position = new Vector3 (0f, 0f, 0f);
		}


	}

	//LEFT
	public void LeftButton(){

		LeftBool = true;
		RightBool = false;
		JumpBool = false;
		DownBool = false;
		StopBool = false;
		ShootBool = false;
		PlayerNockBool = false;

		RunPlayer.SetActive (true);
		StandPlayer.SetActive (false);
		JumpePlayer.SetActive (false);
		ShootPlayer.SetActive (false);
		DownPlayer.SetActive (false);
		NockPlayer.SetActive (false);

		// Presses add up inside one window: three quick presses give -0.105 per frame. This resets
		// when the countdown expires or the player turns.
		PositonX = Mathf.Min (PositonX, 0f) - 0.035f;
		PositonY = 0f;

		// Motion lasts half a second after the last press; left keeps scale x at 1 and RightButton
		// mirrors it to -1.
		StopMoveInt = 0.5f;
		MovePlayer.transform.localScale = new Vector3 (1f, 1f, 1f);


	}


	//RIGHT
	public void RightButton(){

		RightBool = true;
		LeftBool = false;
		JumpBool = false;
		DownBool = false;
		StopBool = false;
		ShootBool = false;
		PlayerNockBool = false;

		RunPlayer.SetActive (true);
		StandPlayer.SetActive (false);
		JumpePlayer.SetActive (false);
		ShootPlayer.SetActive (false);
		DownPlayer.SetActive (false);
		NockPlayer.SetActive (false);

		PositonX = Mathf.Max (PositonX, 0f) + 0.035f;
		PositonY = 0f;

		StopMoveInt = 0.5f;
		MovePlayer.transform.localScale = new Vector3 (-1f, 1f, 1f);


	}


	//DOWN
	public void DownButton(){

		// LeftBool and RightBool are left as they were, so the last facing picks the ±0.05 slide
		// below; with neither set, PositonX keeps its old value.
		DownBool = true;
		JumpBool = false;
		StopBool = false;
		ShootBool = false;
		PlayerNockBool = false;

		DownPlayer.SetActive (true);
		StandPlayer.SetActive (false);
		RunPlayer.SetActive (false);
		ShootPlayer.SetActive (false);
		JumpePlayer.SetActive (false);
		NockPlayer.SetActive (false);

		StopMoveInt = 0.5f;

		if (LeftBool && DownBool) {
			PositonX = -0.05f;
			PositonY = 0f;

		}

		if (RightBool && DownBool) {
			PositonX = 0.05f;
			PositonY = 0f;
		}

		GravityScale = 1f;


	}


	//JUMP
	public void JumptButton(){

		JumpBool = true;
		DownBool = false;
		StopBool = false;
		PlayerNockBool = false;

		JumpePlayer.SetActive (true);
		StandPlayer.SetActive (false);
		RunPlayer.SetActive (false);
		ShootPlayer.SetActive (false);
		DownPlayer.SetActive (false);
		NockPlayer.SetActive (false);

		if(LeftBool && JumpBool){
			PositonX = -0.01f;
		}

		if(RightBool && JumpBool){
			PositonX = 0.01f;
		}
		PositonY = 0.12f;
	
		StopMoveInt = 1f;

		GravityScale = 1f;

	
	}


	//SHOOT
	public void ShootButton(){
		// Presses are ignored while knocked. Each press restarts a 0.25 s countdown and
		// HitShootInt is cleared when it expires, so two presses within 0.25 s start a dash; one
		// press only shows the shooting pose and keeps the current offsets.
		if (PlayerNockBool == false) {

			JumpBool = false;

			PlayerNockBool = false;

			HitShootInt += 1;

			if (HitShootInt >= 1f) {

				ShootBool = true;
				ShootPlayer.SetActive (true);
				JumpePlayer.SetActive (false);
				StandPlayer.SetActive (false);
				RunPlayer.SetActive (false);
				DownPlayer.SetActive (false);
				NockPlayer.SetActive (false);
			}


			// Facing left with DownBool set, this block sets -0.125, -0.05, a -25 degree tilt and
			// gravity 4, then the DownBool block replaces Y with 0 and the tilt with -75.
			if (LeftBool && !JumpBool && HitShootInt >= 2f) {
			
				PositonX = -0.125f;
				PositonY = -0.05f;

				MovePlayer.transform.rotation = Quaternion.Euler (0, 0, -25f);

				GravityScale = 4f;


			}

			if (RightBool && !JumpBool && HitShootInt >= 2f) {

				PositonX = 0.125f;
				PositonY = -0.05f;

				MovePlayer.transform.rotation = Quaternion.Euler (0, 0, 25);

				GravityScale = 4f;

			}

			if (LeftBool && DownBool && HitShootInt >= 2f) {

				PositonX = -0.125f;
				PositonY = 0f;

				MovePlayer.transform.rotation = Quaternion.Euler (0, 0, -75f);


			}

			if (RightBool && DownBool && HitShootInt >= 2f) {

				PositonX = 0.125f;
				PositonY = 0f;

				MovePlayer.transform.rotation = Quaternion.Euler (0, 0, 75f);


			}

			StopMoveInt = 0.25f;

		}

	}


}
