/*
 * Moves an enemy shot toward where the object named Player stood when the shot spawned. Each frame
 * it casts a forward ray and drops one blood effect on a Player hit. It removes itself on any
 * collision or after ten seconds, and a collision with a Robot-tagged collider also lowers the
 * shared player health in GlobalGameHandler.
 */
using UnityEngine;
using System.Collections;

public class EnemyBulletControl : MonoBehaviour {
	public float speed;
	public GameObject Blood;
	private Vector3 point, EnemyPos;
	public float chngPvt;
	public float length, DecayDuration;
	RaycastHit hit;
	bool splashed, rayReady;
	void Awake () {
	
	}

	// Use this for initialization
	void Start () {

		// Captured once, so the shot flies to the player's spawn-time position and does not follow
		// them afterwards.
		EnemyPos = GameObject.Find ("Player").transform.position;
		Destroy (gameObject, 10.0f);
		StartCoroutine (WaitForRay ());
	}
	void FixedUpdate () {
	}
	// Update is called once per frame
	void Update () {
		// MoveTowards never overshoots, so after arriving the shot stays at EnemyPos until a
		// collision or the ten-second Destroy removes it.
		transform.position = Vector3.MoveTowards (transform.position, EnemyPos, speed * Time.deltaTime);
		Vector3 lookAt = new Vector3 (EnemyPos.x, EnemyPos.y + 0.1f, EnemyPos.z);
		transform.LookAt (lookAt);
	
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		Debug.DrawRay (transform.position + (transform.up*chngPvt), fwd * length, Color.yellow);
		// Hits only count after WaitForRay sets rayReady, half a second after spawn; splashed limits
		// blood to one splash per shot.
		if (Physics.Raycast (transform.position + (transform.up*chngPvt), fwd, out hit, length) && rayReady) {
			Debug.Log ("CHK tag "+hit.collider.tag);
			if (hit.collider.CompareTag ("Player") && !splashed) {
				splashed = true;
				GameObject s=(GameObject)Instantiate (Blood, hit.point, Quaternion.identity);
				// The splash faces the shot's forward minus 0.6 of world up, which tilts it
				// downward.
				s.transform.forward=transform.forward-Vector3.up*0.6f;
				Destroy (s, DecayDuration);   
			}

		}
		Debug.Log ("Time Scale " + Time.timeScale);
	}
	void OnDestroy () {
	}
	IEnumerator WaitForRay () {
		yield return new WaitForSeconds (0.5f);
		rayReady = true;

	}
	void OnCollisionEnter (Collision col) {
		Debug.Log (col.collider.name);
		if (col.collider.CompareTag ("Robot")) {
			// Five points are taken per Robot hit, and nothing here clamps the value at zero.
			GlobalGameHandler.damage_player -= 5f;

		}

		Destroy (gameObject);
    
	}


}
