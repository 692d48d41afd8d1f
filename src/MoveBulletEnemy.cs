/*
 * Moves an enemy bullet forward at movementSpeed and removes it after ten seconds or on its first
 * collision. On hitting the Player it spawns sparks and lowers the shared
 * GlobalGameHandler.damage_player.
 */
using UnityEngine;

public class MoveBulletEnemy : MonoBehaviour {

    public GameObject spark;
    public float movementSpeed = 30;

    // Use this for initialization
    void Start()
    {
        Destroy(this.gameObject, 10);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += transform.forward * Time.deltaTime * movementSpeed;
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("Enemy Bullet" + col.collider.gameObject.tag);

        if (col.collider.CompareTag("Player"))
        {
            // One spark per contact point of the collision.
            foreach (var contact in col.contacts)
            {
                Instantiate(spark, contact.point, Quaternion.identity);
            }
            // Levels up to 5 subtract 2 per hit and levels 6 and above subtract 4, so a value of
            // 20 lasts ten hits early on and five from level 6.
            if (GlobalGameHandler.LevelNo <= 2)
            {
                GlobalGameHandler.damage_player -= 2;
            }
            else if (GlobalGameHandler.LevelNo == 3 || GlobalGameHandler.LevelNo == 4 || GlobalGameHandler.LevelNo == 5)
            {
                GlobalGameHandler.damage_player -= 2;
            }
            else if (GlobalGameHandler.LevelNo == 6)
            {
                GlobalGameHandler.damage_player -= 4;
            }
            else
            {
                GlobalGameHandler.damage_player -= 4;
            }
        }
        Destroy(gameObject);

    }
}
