using UnityEngine;

/// <summary>
/// Spins this object by speed degrees per second on each axis.
/// </summary>
public class RotationObject : MonoBehaviour {
	public Vector3 speed;

	// Update is called once per frame
	void Update () {
		transform.Rotate (speed * Time.deltaTime);
	}
}
