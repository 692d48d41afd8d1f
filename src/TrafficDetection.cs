using UnityEngine;

/// <summary>
/// A traffic vehicle's health; MoveBullet takes 20 a hit and lights Fire when it burns.
/// </summary>
public class TrafficDetection : MonoBehaviour {
	public int TrafficHealth = 100;
	public GameObject Fire;
}
