using UnityEngine;

/// <summary>
/// Moves the player forward or back while GUIController's buttons are held.
/// </summary>
public class PlayerControl : MonoBehaviour {
	public float speed = 10f;

	// Update is called once per frame
	void Update () {
		if (GUIController.forwardButtonFlag)
			transform.position += transform.forward * speed * Time.deltaTime;
		if (GUIController.backwardButtonFlag)
			transform.position -= transform.forward * speed * Time.deltaTime;
	}
}
