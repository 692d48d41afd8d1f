using UnityEngine;

public class LookAt : MonoBehaviour {
	public Transform t;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Looks up the player each frame; the catch covers no tagged player being found.
		try{
			t = GameObject.FindWithTag("Player").transform;
			if(t.gameObject.activeSelf && t!=null)
			transform.LookAt(t);
		}catch{}
	
	}

}
