/*
 * Drives one enemy: its health bar, its death and respawn, and a chase-or-pushed state held in
 * SeeEnemyInt. OnTriggerEnter2D sets that state and the static push offsets PositonEX and
 * PositonEY from whatever touched the enemy. Update then acts on them each frame: state 1 lerps
 * toward the object named "Player", and states 2 and 3 shift EnemyPlayer by the offsets and show
 * the shoot sprite. Getting six or more units from the player drops the enemy back to state 0. The
 * offsets are static, so a touch on one enemy sets the pair that every EnemyMove reads.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour
{
    //======EnemyPlayer=======
    public Transform EnemyPlayer;
    /// <summary>
    /// Start and Update switch Stand, Run and Shoot so that one of the three is shown for each
    /// state.
    /// </summary>
    public GameObject StandEnemy, RunEnemy, ShootEnemy, JumpeEnemy, DownEnemy;
    public GameObject EnemyPlayerOb;
    /// <summary>
    /// Offsets added to EnemyPlayer's position on every frame spent in state 2 or 3.
    /// </summary>
    public static float PositonEX,  PositonEY;
    public static float StopMoveEInt, HitShootEInt;
    public static bool JumpEBool, LeftEBool, RightEBool, ShootEBool, DownEBool, StopEBool;
    //=========================
    public Vector3 TargetEnemy;
    public float SpeddEnemy;
    /// <summary>
    /// State code: 0 idle, 1 chasing, 2 pushed after touching the run, stand or jump body, 3 pushed
    /// after touching the down body.
    /// </summary>
    public float SeeEnemyInt;
    //=========================
    public float HealthEnemyInt;
    public GameObject HeathOb;
    //========Gravity===========
    public float GravityScale;
    //==========================
    public AudioSource audio;
    public AudioClip TrueShootClip;
     
    void Start()
    {
        RunEnemy.SetActive(false);
        StandEnemy.SetActive(true);
        ShootEnemy.SetActive(false);
    }

    void Update()
    {
        // Bar width follows health: 100 gives 0.35, 50 gives 0.175, and the dead value -1 gives
        // -0.0035.
        HeathOb.transform.localScale = new Vector3(HealthEnemyInt * 0.35f / 100, 0.2f, 1);
        if (HealthEnemyInt <= 0)
        {
            // A dead enemy is shrunk to zero scale, has gravity turned off and is parked at y = 10
            // above its own x.
            HealthEnemyInt = -1;
            EnemyPlayerOb.transform.localScale = new Vector3(0, 0, 0);
            GravityScale = 0;
            EnemyPlayerOb.transform.position = new Vector3(EnemyPlayer.position.x, 10, 0);
        }

        // While the win flag stays set, the enemy is rebuilt on every frame: full scale, full
        // health, gravity 1, at y = -0.5 on its own x.
        if (ManagerGame.WinTrue == true)
        {
            EnemyPlayerOb.transform.localScale = new Vector3(1, 1, 1);
            HealthEnemyInt = 100;
            GravityScale = 1;
            EnemyPlayerOb.transform.position = new Vector3(EnemyPlayer.position.x, -0.5f, 0);
            // Positions past the x = -8 or x = 6 edges are pulled to -8 or 6 respectively.
            if (EnemyPlayer.position.x <= -8)
            {
                EnemyPlayerOb.transform.position = new Vector3(-8, -0.5f, 0);
            }
            if (EnemyPlayer.position.x >= 6)
            {
                EnemyPlayerOb.transform.position = new Vector3(6, -0.5f, 0);
            }
        }

        // Keeps the bar from growing past 0.35 wide.
        if (HealthEnemyInt >= 100)
        {
            HealthEnemyInt = 100;
        }
        // Gravity is copied to the Rigidbody2D every frame, so a GravityScale set anywhere in this
        // class takes effect on the next Update.
        EnemyPlayer.GetComponent<Rigidbody2D>().gravityScale = GravityScale;
        if (SeeEnemyInt == 1)
        {
            RunEnemy.SetActive(true);
            StandEnemy.SetActive(false);
            ShootEnemy.SetActive(false);
            // The player is found by name each frame, and copying this z keeps the lerp in the 2D
            // plane.
            TargetEnemy = GameObject.Find("Player").transform.position;
            TargetEnemy.z = transform.position.z;
            // Each frame closes the fraction SpeddEnemy * deltaTime of the gap: at speed 2 and 60
            // fps that is about 3.3%, so the approach slows as it nears.
            transform.position = Vector3.Lerp(transform.position, TargetEnemy, SpeddEnemy * Time.deltaTime);
            // Turns the sprite to face the player; when both x values are equal the scale is left
            // as it was.
            if (GameObject.Find("Player").transform.position.x > transform.position.x)
            {
                EnemyPlayer.transform.localScale = new Vector3(1 , 1, 1);
            }
            if (GameObject.Find("Player").transform.position.x < transform.position.x)
            {
             EnemyPlayer.transform.localScale = new Vector3(-1, 1, 1);
            }
            
        }
        // Past six units on either side the enemy gives up: with the enemy at x = 1, this happens
        // once the player reaches 7 or -5. It runs after the chase and also ends states 2 and 3.
        if (GameObject.Find("Player").transform.position.x >= transform.position.x + 6
            || GameObject.Find("Player").transform.position.x <= transform.position.x - 6)
        {
            SeeEnemyInt = 0;
            RunEnemy.SetActive(false);
            StandEnemy.SetActive(true);
            ShootEnemy.SetActive(false);
            EnemyPlayer.transform.rotation = Quaternion.Euler(0, 0, 0);
            GravityScale = 1;
        }
            if (SeeEnemyInt == 2)
        {
            // The push repeats every frame without fading until the state changes through the
            // distance check or a new trigger.
            EnemyPlayer.transform.position = new Vector3(PositonEX + EnemyPlayer.transform.position.x, PositonEY + EnemyPlayer.transform.position.y, 0);
            RunEnemy.SetActive(false);
            StandEnemy.SetActive(false);
            ShootEnemy.SetActive(true);
        }
        if (SeeEnemyInt == 3)
        {
            EnemyPlayer.transform.position = new Vector3(PositonEX + EnemyPlayer.transform.position.x, PositonEY + EnemyPlayer.transform.position.y, 0);
            RunEnemy.SetActive(false);
            StandEnemy.SetActive(false);
            ShootEnemy.SetActive(true);
        }
        //=========TimeBack===========
        if (EnemyPlayerOb.transform.position.x <= -12 || EnemyPlayerOb.transform.position.x >= 12)
        {
            // Outside x from -12 to 12, the enemy and TargetEnemy are both sent to the object
            // named "CenterMap".
            EnemyPlayerOb.transform.position = TargetEnemy = GameObject.Find("CenterMap").transform.position;
            // Lerping between two equal points returns that point, so this transform lands on the
            // centre too.
            transform.position = Vector3.Lerp(GameObject.Find("CenterMap").transform.position, TargetEnemy, SpeddEnemy * Time.deltaTime/10);
        }
       
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        //========OnOff=========
        if (other.gameObject.tag == "Player" && SeeEnemyInt != 2)
        {
            // State 2 is shielded from the "Player" tag check, so a plain touch cannot cancel a
            // push already under way; later checks in this call can still overwrite this state.
            SeeEnemyInt = 1;
            PositonEX = 0;
            EnemyPlayer.transform.rotation = Quaternion.Euler(0, 0, 0);
            GravityScale = 2f;
            // Touching an enemy that is already dead raises the player's knock flag.
            if (HealthEnemyInt <= 0)
            {
                PlayerMove.PlayerNockBool = true;
            }
        }
        if (other.gameObject.name == "PlayerRun" || other.gameObject.name == "PlayerStand" || other.gameObject.name == "PlayerJumpe")
        {
            SeeEnemyInt = 2;
            PositonEY = 0.08f;
            GravityScale = 4;
            // The push heads along the player's side: +0.2 per frame when the player is to the
            // right, -0.2 when to the left. At equal x, PositonEX keeps its last value.
            if (GameObject.Find("Player").transform.position.x > transform.position.x)
            {
                PositonEX = 0.2f;
                EnemyPlayer.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (GameObject.Find("Player").transform.position.x < transform.position.x)
            {
                PositonEX = -0.2f;
                EnemyPlayer.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            if (HealthEnemyInt <= 0)
            {
                PlayerMove.PlayerNockBool = true;
            }
        }
        // The down body gives a softer push of 0.1 across and 0.01 up, and tilts the enemy 45
        // degrees toward the push.
        if (other.gameObject.name == "PlayerDown")
        {
            SeeEnemyInt = 3;
            GravityScale = 2;
            PositonEY = 0.01f;
            if (GameObject.Find("Player").transform.position.x > transform.position.x)
            {
                PositonEX = 0.1f;
                EnemyPlayer.transform.rotation = Quaternion.Euler(0, 0, 45);
            }
            if (GameObject.Find("Player").transform.position.x < transform.position.x)
            {
                PositonEX = -0.1f;
                EnemyPlayer.transform.rotation = Quaternion.Euler(0, 0, -45);
            }
            if (HealthEnemyInt <= 0)
            {
                PlayerMove.PlayerNockBool = true;
            }
        }
        //======EnemyMap=======
        if (other.gameObject.name == "BorderRight")
        {
            // Touching a map border turns the enemy to face back inward.
            EnemyPlayer.transform.localScale = new Vector3(-1, 1, 1);
        }
        if (other.gameObject.name == "BorderLeft")
        {
            EnemyPlayer.transform.localScale = new Vector3(1, 1, 1);
        }

    }


}
