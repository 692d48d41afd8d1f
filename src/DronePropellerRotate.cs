using UnityEngine;

public class DronePropellerRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The rotation is scaled by frame time, giving 500 degrees per second at any frame rate.
		// The sign sets the spin direction.
		transform.Rotate(transform.forward, -500f * Time.deltaTime);
	}
}
