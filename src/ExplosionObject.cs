/*
 * On start, spawns Num copies of Prefab around this object, each destroyed after LifeTimeObject
 * seconds, scaled uniformly, and pushed by a random force within ±Force when it has a Rigidbody.
 */
using UnityEngine;

public class ExplosionObject : MonoBehaviour 
{
	public Vector3 Force;
	public GameObject Prefab;
	public int Num;
	public AudioClip[] Sounds;
	public bool RandomScale;
	public int Scale = 20;
	public float LifeTimeObject = 2f;
	
	void Start () 
	{
		if (Prefab)
		{
			for (var i=0; i<Num; i++)
			{
				// Integer Random.Range excludes its maximum, so offsets run from -1.0 to 0.9 on x
				// and z and from -1.0 to 1.9 on y.
				Vector3 RandomVect = new Vector3(Random.Range(-10,10),Random.Range(-10,20),Random.Range(-10,10))/10;
				GameObject ExplosionObject = (GameObject)Instantiate(Prefab, transform.position+RandomVect, transform.rotation);
				
				Destroy(ExplosionObject, LifeTimeObject);
				float Scl = Scale ;
				if (RandomScale)
				{
					// With Scale 20 this yields a whole number from 1 to 19.
					Scl = Random.Range(1,Scale) ;
				}
				// A scale of zero or less keeps the prefab's own scale.
				if(Scl > 0){
					ExplosionObject.transform.localScale = new Vector3(Scl,Scl,Scl) ;
				}
				if (ExplosionObject.GetComponent<Rigidbody>())
				{
					Vector3 RandomForce = new Vector3(Random.Range(-Force.x,Force.x),Random.Range(-Force.y,Force.y),Random.Range(-Force.z,Force.z));
					ExplosionObject.GetComponent<Rigidbody>().AddForce(RandomForce);
				}
			}
		}
	}
}
