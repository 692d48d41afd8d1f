using UnityEngine;

/// <summary>
/// Spawns one copy of the prefab at this spot every frame.
/// </summary>
public class EnvController : MonoBehaviour {

	public GameObject prefeb;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		Instantiate(prefeb,transform.position,Quaternion.identity);
	}
}
