using UnityEngine;

/// <summary>
/// Spins the vehicle's tyres about their axles at speed degrees per second.
/// </summary>
public class TyerRotation : MonoBehaviour {
	public GameObject[] Tyres;
	public float speed = 360f;

	// Update is called once per frame
	void Update () {
		foreach (GameObject g in Tyres)
			g.transform.Rotate (Vector3.right, speed * Time.deltaTime);
	}
}
