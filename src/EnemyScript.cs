using UnityEngine;

public class EnemyScript : MonoBehaviour {
	public float force = 50;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnCollisionEnter(Collision c)
	{
		if(c.collider.gameObject.tag == "Robot")
		{
			Debug.Log("Hit Direction");
			// Pushes this body away from the contact point with a fixed force.
			Vector3 direction = c.contacts[0].point - transform.position;
			direction = -direction.normalized;
			GetComponent<Rigidbody>().AddForce(direction * force);
		}
	}
}
