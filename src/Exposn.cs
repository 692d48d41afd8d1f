using UnityEngine;

public class Exposn : MonoBehaviour {
	public GameObject[] pats;
	bool isDestroy;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Frees the parts once on death so they stay behind as the unit falls.
		if(GetComponent<EnemyHealthController>().isHealthZero && !isDestroy){
			isDestroy=true;
			foreach(GameObject g in pats){

				g.transform.SetParent (null);
			}
		}
	}
}
