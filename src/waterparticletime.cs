using UnityEngine;

public class waterparticletime : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A new timer is scheduled every frame, but the first one fires and removes the object one
		// second after its first frame.
		Destroy(this.gameObject, 1.0f);
	}
}
