/*
 * Handles a bullet named bullet_hd hitting this object while exactly one target remains. It slows
 * time, disables the parent's turret rotation, animation and character script, and hides the
 * bullet. A coroutine then decrements the target count, hides a child after one second, and
 * re-enables two player cameras after eight more. Finally it sets the success flag and destroys
 * the parent.
 */
using UnityEngine;
using System.Collections;

public class CollisionController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	void OnCollisionEnter (Collision col)
	{
		Debug.Log (col.collider.name);
		if (col.collider.name == "bullet_hd" && GlobalGameHandler.LevelTargetCount == 1) {
            Time.timeScale = 0.2f;
            StopAllCoroutines();
            if (transform.parent.gameObject.GetComponent<RotateTurret>() != null)
            {
                transform.parent.gameObject.GetComponent<RotateTurret>().enabled = false;
                transform.parent.gameObject.GetComponent<RotateTurret>().StopAllCoroutines();
            }
           
			transform.parent.gameObject.GetComponent<Animation> ().Stop ();
			transform.parent.gameObject.GetComponent<Animation> ().wrapMode = WrapMode.Once;

			Debug.Log (col.collider.name);
			Time.timeScale = 0.2f;
			transform.parent.gameObject.GetComponent<CharterScript>().enabled = false;
			// Only this last assignment, 0.3, stays in effect. The waits below run on scaled time,
			// so one scaled second lasts about 3.3 real seconds.
			Time.timeScale = 0.3f;
			col.collider.gameObject.SetActive(false);
			
			StartCoroutine(WaitForBullet());

		}
	}
	IEnumerator WaitForBullet()
	{
        GlobalGameHandler.LevelTargetCount -= 1;
		yield return new WaitForSeconds(1f);
		transform.parent.transform.GetChild(3).GetChild(0).gameObject.SetActive(false);

		yield return new WaitForSeconds(8f);
		GameObject.Find("Player").transform.GetChild(0).GetChild(0).gameObject.GetComponent<Camera>().enabled = true;
		GameObject.Find("Player").transform.GetChild(0).GetChild(1).gameObject.GetComponent<Camera>().enabled = true;
        GlobalGameHandler.LevelSuccessFlag = true;
		Destroy(transform.parent.gameObject);
	}
}
