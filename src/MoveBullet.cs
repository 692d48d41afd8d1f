/*
 * Drives the player's bullet straight ahead and settles what it hits: enemies lose health, traffic
 * vehicles are damaged and then stopped, and already dead objects just spark. Health is kept on
 * EnemyHealthController or TrafficDetection components of the struck collider, and the bullet
 * destroys itself on any collision or after seven seconds.
 */
using UnityEngine;

public class MoveBullet : MonoBehaviour {

    public GameObject spark;
    public GameObject explosion;
    public float movementSpeed = 10;

	// Use this for initialization
	void Start ()
    {
        Destroy(gameObject, 7);
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Moves movementSpeed units per second along the bullet's facing, independent of frame
        // rate through deltaTime.
        transform.position += transform.forward * Time.deltaTime * movementSpeed;
	}

    void OnCollisionEnter(Collision col)
    {
        Debug.Log("Player Bullet" + col.collider.tag);

        if (col.collider.tag == "Enemy")
        {
            ContactPoint contact = col.contacts[0];
            // Turns the effects so their up axis points along the surface normal at the first
            // contact point.
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;
             
            var sparkParticle = Instantiate(spark, pos, rot);

            var explosionParticle = Instantiate(explosion, pos, rot);
            Destroy(explosionParticle, 2);

            Destroy(sparkParticle, 2);

             // All three level branches apply the same rule: a hit at 25 health or less sets it to
             // zero and calls OnFire, otherwise 25 is subtracted; for example 60 goes to 35, then
             // 10, then 0 with OnFire.
             if (GlobalGameHandler.LevelNo == 0)
            {


                if (col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue <= 25)
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue = 0;
                    col.collider.gameObject.GetComponent<EnemyHealthController>().OnFire();
                }
                else
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 25;
                }

            }
            else if (GlobalGameHandler.LevelNo == 1)
            {
                if (col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue <= 25)
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue = 0;
                    col.collider.gameObject.GetComponent<EnemyHealthController>().OnFire();
                }
                else
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 25;
                }

            }
            else
            {
                if (col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue <= 25)
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue = 0;
                    col.collider.gameObject.GetComponent<EnemyHealthController>().OnFire();
                }
                else
                {
                    col.collider.gameObject.GetComponent<EnemyHealthController>().healthValue -= 25;
                }
            }
        }
        else if (col.collider.tag == "TrafficVehicals")
        {
            // Any exception here, such as a missing TrafficDetection, is swallowed, so the bullet
            // is still destroyed below.
            try
            {
                // Each hit removes 20 until health is exactly 20, when the vehicle is stopped; for
                // example 60 becomes 40, then 20, and the third hit kills it.
                if (col.collider.gameObject.GetComponent<TrafficDetection>().TrafficHealth == 20)
                {
                    col.collider.gameObject.GetComponent<TrafficDetection>().TrafficHealth = 0;
                    Destroy(col.collider.gameObject.GetComponent<hoMove>());
                    Destroy(col.collider.gameObject.GetComponent<TyerRotation>());
                    // Retagging to Dead sends later bullet hits to the spark-only branch instead
                    // of dealing damage.
                    col.collider.gameObject.transform.tag = "Dead";
                    try
                    {
                        col.collider.gameObject.GetComponent<TrafficDetection>().Fire.SetActive(true);
                    }
                    catch
                    {
                    }
                }
                else
                {
                    col.collider.gameObject.GetComponent<TrafficDetection>().TrafficHealth -= 20;
                }
               
            }
            catch
            {}
        }
        else if (col.collider.tag == "Dead")
        {
            ContactPoint contact = col.contacts[0];
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;

            Instantiate(spark, pos, rot);

        }
        // Runs for every collision, whatever the tag.
        Destroy(gameObject);
    }
}
