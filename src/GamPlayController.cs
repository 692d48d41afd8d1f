using UnityEngine;

/// <summary>
/// On the main camera: holds the gameplay panel and keeps the camera on one of three views, which
/// PlayeManager picks with ChangeTarget0, 1 and 2.
/// </summary>
public class GamPlayController : MonoBehaviour {
	public GameObject GamePlay;
	public Transform[] Targets;
	int target;

	// Update is called once per frame
	void Update () {
		transform.position = Targets[target].position;
		transform.rotation = Targets[target].rotation;
	}
	void ChangeTarget0 () {
		target = 0;
	}
	void ChangeTarget1 () {
		target = 1;
	}
	void ChangeTarget2 () {
		target = 2;
	}
}
