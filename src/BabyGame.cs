/*
 * Runs a baby character that loses health over time and grows as it is fed. Each frame, Update
 * moves it according to the mode stored in SeeBabyInt, while OnTriggerEnter2D changes that mode
 * and the feeding counter BugActiveInt when something touches it. That counter decides which of
 * the four sprite objects is shown: StandBaby, RunBaby, StandMother or RunMother. The class shares
 * static state with ManagerGame (WinTrue, OverTrue), PlayerMove (level counters, BabyInt) and
 * StandPlayer.BugActiveBool. Bringing the baby home after BugActiveInt passes 25 counts one level,
 * and reaching LevelGameInt+1 homecomings pauses time and sets the win.
 */
using UnityEngine;



public class BabyGame : MonoBehaviour {

    public Transform MoveBaby;



    public GameObject BabyGameOb;

    public GameObject StandBaby;

    public GameObject RunBaby;

    public GameObject StandMother;

    public GameObject RunMother;



    public Vector3 TargetBaby;

    public float SpeedBabyInt;

    public float SeeBabyInt;

    public float GravityScale;

    public float BabyScaleInt;

    public float HealthBabyInt;

    public Rigidbody2D rb;

    public float BugActiveInt;

    public GameObject HeathBabyOb;

    public BoxCollider2D Boxcollider;

    public SpriteRenderer RendererBaby;

    public SpriteRenderer RendererMother;

    public PolygonCollider2D PolyCollider2DBaby;



    public AudioSource audio;

    public AudioClip MotherClip;

    public AudioClip OkClip;



    void Start() {



        StandBaby.SetActive(true);

        RunBaby.SetActive(false);

        StandMother.SetActive(false);

        RunMother.SetActive(false);

    }



    void Update () {





        // The health bar's x scale is health/100, so 50 health gives 0.5. This runs before this
        // frame's drain and clamping, so it shows the value left by the previous frame.
        HeathBabyOb.transform.localScale = new Vector3(HealthBabyInt*1f/100f, 0.6f, 1f);



        // Drains 2 points per second of scaled time, so full health empties in 50 seconds without
        // feeding. While timeScale is 0 nothing drains.
        HealthBabyInt-=Time.deltaTime*2f;





        // Removes the baby once a win has been declared and time is paused.
        if (ManagerGame.WinTrue) {

            if (Time.timeScale == 0) {

                Destroy(this.gameObject,0f);

            }

        }



        if (HealthBabyInt <= 0) {//ถ้าหมดชีวิต

            HealthBabyInt = 0f;

            RendererBaby.GetComponent<SpriteRenderer> ().color = new Color (0f, 0f, 0f, 1f);

            RendererMother.GetComponent<SpriteRenderer> ().color = new Color (0f, 0f, 0f, 1f);

        }



        // Caps health at 100, so feeding can never push it higher.
        if (HealthBabyInt >= 100f) {

            HealthBabyInt = 100f;

        }







        // Scale comes from BabyScaleInt every frame, so growth added in OnTriggerEnter2D shows up
        // on the next frame on both the standing and running sprites.
        BabyGameOb.transform.localScale = new Vector3(BabyScaleInt,BabyScaleInt,1f);

        StandBaby.transform.localScale = BabyGameOb.transform.localScale;

        RunBaby.transform.localScale = BabyGameOb.transform.localScale;

        // GravityScale is only rewritten further down in this method, so its new value takes
        // effect on the next frame.
        MoveBaby.GetComponent<Rigidbody2D> ().gravityScale = GravityScale;







        // Mode 1, set on enemy contact, chases the Player only while the baby is at or below y 0.
        // Each frame the Lerp covers SpeedBabyInt*deltaTime of the remaining gap; for example, a
        // speed of 2 at 60 fps covers about 3.3% per frame.
        if (SeeBabyInt == 1) {



            if (this.transform.position.y <= 0) {

                TargetBaby = GameObject.Find ("Player").transform.position;

                MoveBaby.transform.position = Vector3.Lerp (this.transform.position, TargetBaby, SpeedBabyInt * Time.deltaTime);

            }



            // Turns the baby 180 degrees about Y only when the Player is both to its right and
            // above it; otherwise the rotation is reset.
            if (GameObject.Find ("Player").transform.position.x > this.transform.position.x && GameObject.Find ("Player").transform.position.y > this.transform.position.y) {
                MoveBaby.transform.rotation = Quaternion.Euler (0f, 180f, 0f);
            } else {
                MoveBaby.transform.rotation = Quaternion.Euler (0f, 0f, 0f);
            }

           

        }

        // Mode 2 walks left by sliding the target 0.05 units per frame, not per second.
        if (SeeBabyInt == 2) {

            MoveBaby.transform.localScale = new Vector3 (1f, 1f, 1f);//หัน Move

            TargetBaby = TargetBaby - new Vector3 (0.05f, 0f, 0f);

            MoveBaby.transform.position = Vector3.Lerp (this.transform.position, TargetBaby, SpeedBabyInt * Time.deltaTime);

        }



        // Modes 2.1 and 2.2 are set by the border contacts and are matched against the same float
        // literals, so the equality holds. 2.1 keeps walking left, and 2.2 flips the sprite and
        // walks right.
        if (SeeBabyInt == 2.1f) {

            MoveBaby.transform.localScale = new Vector3 (1f, 1f, 1f);//หัน Move

            TargetBaby = TargetBaby - new Vector3 (0.05f, 0f, 0f);

            MoveBaby.transform.position = Vector3.Lerp (this.transform.position, TargetBaby, SpeedBabyInt * Time.deltaTime);

        }

        if (SeeBabyInt == 2.2f) {

            MoveBaby.transform.localScale = new Vector3 (-1f, 1f, 1f);//หัน Move

            TargetBaby = TargetBaby + new Vector3 (0.05f, 0f, 0f);

            MoveBaby.transform.position = Vector3.Lerp (this.transform.position, TargetBaby, SpeedBabyInt * Time.deltaTime);

        }

        // Mode 3 heads toward the HomeBaby object and flips by x scale when home is both to the
        // right and above.
        if (SeeBabyInt == 3) {

            TargetBaby = GameObject.Find ("HomeBaby").transform.position;

            MoveBaby.transform.position = Vector3.Lerp (this.transform.position, TargetBaby, SpeedBabyInt * Time.deltaTime);



            if (GameObject.Find ("HomeBaby").transform.position.x > this.transform.position.x && GameObject.Find ("HomeBaby").transform.position.y > this.transform.position.y) {
                MoveBaby.transform.localScale = new Vector3 (-1f, 1f, 1f);//หัน Move
            } else {
                MoveBaby.transform.localScale = new Vector3 (1f, 1f, 1f);//หัน Move
            }


            // Outside the x range [-14, 10], this second Lerp starts from the same position and
            // overrides the step toward home, pulling the baby toward the Player instead.
            if (MoveBaby.transform.position.x <= -14f || MoveBaby.transform.position.x >= 10f ) {
                TargetBaby = GameObject.Find ("Player").transform.position;
                MoveBaby.transform.position = Vector3.Lerp (this.transform.position, TargetBaby, SpeedBabyInt * Time.deltaTime);
            }


        }





        // Above y 0 the body is dynamic with a gravity scale of 0.1; at or below 0 it becomes
        // kinematic with -0.1. Update feeds this value back into the Rigidbody2D on the next
        // frame.
        if (MoveBaby.transform.position.y > 0) {

            GravityScale = 0.1f;

            rb.isKinematic = false;

        }



        if (MoveBaby.transform.position.y <= 0) {

            GravityScale = -0.1f;

            rb.isKinematic = true;

        }



        // While health is zero, this sets the game-over flag again on every frame.
        if (HealthBabyInt <= 0) {

            ManagerGame.OverTrue = true;

        }

    }



    /// <summary>
    /// The checks below are independent and run in order, so one contact can trigger several of
    /// them. Later checks see the BugActiveInt and SeeBabyInt values that earlier ones just
    /// changed.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {



        // Player contact with the baby within x [-10, 6] makes its polygon collider a trigger. Any
        // other contact makes it solid again.
        if ((other.gameObject.name == "Player" || other.gameObject.name == "PlayerRun") && MoveBaby.transform.position.x >= -10f && MoveBaby.transform.position.x <= 6f) {
            PolyCollider2DBaby.isTrigger = true;
        } else {
            PolyCollider2DBaby.isTrigger = false;
        }





        if (other.gameObject.tag == "rose" ) {

            this.transform.position = GameObject.Find ("Player").transform.position;

        }



        // Feeding happens only while StandPlayer.BugActiveBool is set. Each feed stops movement
        // (mode 0), adds about 0.0143 to the scale and 0.2 to the counter, and adds
        // 12/LevelGameInt health; at level 3 that is 4. It takes 50 feeds to reach 10, where the
        // mother sprite appears.
        if (other.gameObject.tag == "PlayerStand" || other.gameObject.name == "PlayerRun") {

            if (StandPlayer.BugActiveBool) {

                SeeBabyInt = 0f;

                BabyScaleInt += 0.2f/14f;

                audio.PlayOneShot (OkClip, 1f);

                BugActiveInt+=0.2f;

                HealthBabyInt += 12f/PlayerMove.LevelGameInt;

                    if (BugActiveInt <= 10) {

                        StandBaby.SetActive (true);

                        RunBaby.SetActive (false);

                        StandMother.SetActive (false);

                        RunMother.SetActive (false);



                    }





                    // This range overlaps the previous check at exactly 10, and because it runs
                    // second the mother sprite wins there.
                    if (BugActiveInt >= 10 && BugActiveInt < 21) {

                        StandBaby.SetActive (false);

                        RunBaby.SetActive (false);

                        StandMother.SetActive (true);

                        RunMother.SetActive (false);

                    }





            }





        }



        // Enemy contact below a counter of 10 makes the baby flee in mode 1. From 10 up to 21 only
        // the running-mother sprite is shown, and the mode is unchanged.
        if (other.gameObject.tag == "EnemyStand" || other.gameObject.tag == "EnemyRun") {



            if (BugActiveInt <= 10) {

                SeeBabyInt = 1f;

                StandBaby.SetActive (false);

                RunBaby.SetActive (true);

                StandMother.SetActive (false);

                RunMother.SetActive (false);

            }

            if (BugActiveInt >= 10 && BugActiveInt < 21) {

                StandBaby.SetActive (false);

                RunBaby.SetActive (false);

                StandMother.SetActive (false);

                RunMother.SetActive (true);



            }

        }











        if (other.gameObject.tag == "Bug") {



            Destroy (other.gameObject, 0);

            audio.PlayOneShot (OkClip, 1f);



        }







        // Once the counter is between 15 and 25, any contact while in mode 0 or 1 starts the
        // leftward walk. The border tags then switch between left and right walking.
        if (BugActiveInt >= 15 && BugActiveInt <= 25 && SeeBabyInt <2) {

            SeeBabyInt = 2;

            StandBaby.SetActive (false);

            RunBaby.SetActive (false);

            StandMother.SetActive (false);

            RunMother.SetActive (true);

        }



        if (other.gameObject.tag == "BorderRight" && BugActiveInt >= 15 && BugActiveInt <= 25 ) {

            SeeBabyInt = 2.1f;

            StandBaby.SetActive (false);

            RunBaby.SetActive (false);

            StandMother.SetActive (false);

            RunMother.SetActive (true);



        }



        if (other.gameObject.tag == "BorderLeft" && BugActiveInt >= 15 && BugActiveInt <= 25) {

            SeeBabyInt = 2.2f;

            StandBaby.SetActive (false);

            RunBaby.SetActive (false);

            StandMother.SetActive (false);

            RunMother.SetActive (true);



        }







        // Above 25, any contact sets the homeward mode with the standing mother sprite.
        if (BugActiveInt > 25) {

            SeeBabyInt = 3;

            StandBaby.SetActive (false);

            RunBaby.SetActive (false);

            StandMother.SetActive (true);

            RunMother.SetActive (false);
            // Boxcollider.isTrigger acts as a one-shot guard and is cleared below, so each
            // homecoming is counted only once.
            if (other.gameObject.tag == "Home" && Boxcollider.isTrigger ) {

                audio.PlayOneShot (MotherClip, 2f);


                PlayerMove.AddLevelGameInt+=1;
                Boxcollider.isTrigger = false;
                PlayerMove.BabyIntBool = true;
                PlayerMove.BabyInt-=1;

                // The win needs AddLevelGameInt to reach LevelGameInt+1; for example, level 2
                // needs a count of 3.
                if (PlayerMove.AddLevelGameInt == PlayerMove.LevelGameInt+1) {
                    Time.timeScale = 0f;
                    ManagerGame.WinTrue = true;
                    Destroy (this.gameObject,0f);
                }



            }





            // In the homeward mode, a standing enemy costs 12/LevelGameInt health.
            if (other.gameObject.tag == "EnemyStand") {

                HealthBabyInt -=12f/PlayerMove.LevelGameInt;



            }



        }



        



    }











}
