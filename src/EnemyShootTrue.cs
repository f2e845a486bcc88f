/*
 * When an object named "PlayerShoot" enters this trigger, the linked EnemyMove loses health and
 * plays its hit sound. The player's BoolPlayer prefab is spawned at this spot, and the score goes
 * up by 10.
 */
using UnityEngine;

public class EnemyShootTrue : MonoBehaviour
{
    public EnemyMove _EnemyMove;
    void Start()
    {

    }
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "PlayerShoot")
        {
            // The level is a float, so a hit costs 12 at level 1 and 2.4 at level 5.
            _EnemyMove.HealthEnemyInt -= 12 / PlayerMove.LevelGameInt;
            _EnemyMove.audio.PlayOneShot(_EnemyMove.TrueShootClip, 1);
            Instantiate(GameObject.Find("Player").GetComponent<PlayerMove>().BoolPlayer
                , gameObject.transform.position, transform.rotation);
            PlayerMove.ScoreGameInt += 10;
            // The knock flag goes up on the hit that takes health to zero or below.
            if (_EnemyMove.HealthEnemyInt <= 0)
            {
                PlayerMove.PlayerNockBool = true;
            }
        }
    }
}
