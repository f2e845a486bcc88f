/*
 * Shows a bird only on the level matching ActiveBirdInt. When the player touches it, the bird
 * jumps to a random spot and turns to face them. Touching a Bug destroys that bug and shows the
 * BirdEar object. A timer then switches back to BirdStand.
 */
using UnityEngine;



public class Bird: MonoBehaviour {



    public float StopBirdInt;

    public float ActiveBirdInt;

    public GameObject ActiveBirdOb;

    public GameObject BirdStand;
    public GameObject BirdEar;

     





    // Use this for initialization

    void Start () {

        


    }

	

	// Update is called once per frame

	void Update () {



        // The timer rises by half of deltaTime, so it passes 2 about 4 seconds after a player
        // contact resets it.
        StopBirdInt += Time.deltaTime / 2f ;



        if (PlayerMove.LevelGameInt == ActiveBirdInt) {

            ActiveBirdOb.SetActive(true);

        }


        if (PlayerMove.LevelGameInt != ActiveBirdInt) {

            ActiveBirdOb.SetActive(false);

        }

   

        if(StopBirdInt > 2f && StopBirdInt != 0)
        {

            BirdStand.SetActive(true);
            BirdEar.SetActive(false);

        }





    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.name == "Player" || other.gameObject.name == "PlayerRun") {

            StopBirdInt = 0f;



            if (this.transform.position.x <= GameObject.Find ("Player").transform.position.x) {

                this.transform.localScale = new Vector3 (-1.5f, 1.5f, 1f);



            }



            // This runs after the player-side check, so at positive x it overrides that check and
            // the bird faces with a positive scale.
            if (this.transform.position.x > 0) {

                this.transform.localScale = new Vector3 (1.5f, 1.5f, 1f);

            }





            // The new position is random, with x in [-8, 8] and y in [-1.5, 0].
            this.transform.position = new Vector3(Random.Range(-8f,8f),Random.Range(-0f,-1.5f), 0);
        }


           



        // Any contact that is not a Bug immediately restores the standing sprite.
        if (other.gameObject.tag == "Bug") {
            Destroy(other.gameObject,0);

            BirdStand.SetActive(false);
            BirdEar.SetActive(true);
        }

        else
        {
            BirdStand.SetActive(true);
            BirdEar.SetActive(false);

        }



        if (other.gameObject.tag == "Bug") {
            if (this.transform.position.x > other.transform.position.x) {

                if (other.gameObject.name != "Player" || other.gameObject.name != "PlayerRun") {
                    this.transform.localScale = new Vector3 (1.5f, 1.5f, 1f);
                }

            }
        }

            if (this.transform.position.x <= other.transform.position.x) {

                this.transform.localScale = new Vector3 (-1.5f, 1.5f, 1f);



            }





        





    }

}
