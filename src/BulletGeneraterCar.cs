/*
 * Fires projectiles from a car. Pressing F spawns one bullet prefab at each of the first three
 * spawn points, and pressing M does the same with the missile prefab. Each copy takes its spawn
 * point's position and rotation.
 */
using UnityEngine;

public class BulletGeneraterCar : MonoBehaviour
{
    public GameObject Bullet;
    public GameObject Missile;
    /// <summary>
    /// Must hold at least three entries. Only indices 0 to 2 are used, and a shorter array throws
    /// IndexOutOfRangeException on firing.
    /// </summary>
    public GameObject[] Bulletpos;

   // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {


            BulletInstantiate();
        }
        if (Input.GetKeyDown(KeyCode.M))
        {

            MissileInstantiate();

        }
    }
    public void BulletInstantiate()
    {


        Instantiate(Bullet, Bulletpos[0].transform.position, Bulletpos[0].transform.rotation);

        Instantiate(Bullet, Bulletpos[1].transform.position, Bulletpos[1].transform.rotation);

        Instantiate(Bullet, Bulletpos[2].transform.position, Bulletpos[2].transform.rotation);



    }
    public void MissileInstantiate()
    {
        Instantiate(Missile, Bulletpos[0].transform.position, Bulletpos[0].transform.rotation);

        Instantiate(Missile, Bulletpos[1].transform.position, Bulletpos[1].transform.rotation);

        Instantiate(Missile, Bulletpos[2].transform.position, Bulletpos[2].transform.rotation);
    }
}
