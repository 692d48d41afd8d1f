/*
 * Runs a waypoint chain. Only the current waypoint has its sphere trigger on and Mat2 applied,
 * while the rest use Mat1 with triggers off. Each Level2Fun call hides the current point and arms
 * the next. On level 2 it also swaps the Player's polySurface1 material to DogDust, and it hides
 * all Cars on wake.
 */
using UnityEngine;

public class Level2controller : MonoBehaviour {
	public GameObject[] Waypoints;
	GameObject Player;
	int WayPointCount,TotalWayPoints;
	public GameObject[] Cars;
	public static int WayCount;
	public Material Mat1;
	public Material Mat2;
	public Material DogDust;
	// Use this for initialization
	void Awake () {
		// Static, so it is reset here or the count would carry over from a previous load.
		WayCount = 0;
		Debug.Log("Change Texture"+GlobalGameHandler.LevelNo);
		Player=GameObject.FindWithTag("Player").gameObject;
		Debug.Log("Change Texture"+GlobalGameHandler.LevelNo);
		if(GlobalGameHandler.LevelNo==2){
			Debug.Log("Change Texture"+GlobalGameHandler.LevelNo);
			Player.transform.FindChild("polySurface1").GetComponent<SkinnedMeshRenderer>().material = DogDust;
			Debug.Log("Change Texture");
		}
		foreach(GameObject g in Cars){
			g.SetActive(false);
		}

	
	}
	void Start () {
		WayPointCount = 0;
		TotalWayPoints = Waypoints.Length;
		foreach(GameObject g in Waypoints){
			g.GetComponent<SphereCollider>().enabled = false;
			g.GetComponent<MeshRenderer>().material = Mat1;
		}
		Waypoints[WayPointCount].GetComponent<SphereCollider>().enabled =true;
		Waypoints[WayPointCount].GetComponent<MeshRenderer>().material = Mat2;
	}
	void Update () {
	}
	public void Level2Fun(){
		WayCount++;
		Waypoints[WayPointCount].SetActive(false);
		WayPointCount++;
		Debug.Log("WayPointCount "+WayPointCount);
		// Past the last point, such as index 3 with three waypoints, it returns without arming
		// anything.
		if(WayPointCount>=TotalWayPoints){
			return;
		}
		Waypoints[WayPointCount].GetComponent<SphereCollider>().enabled =true;
		Waypoints[WayPointCount].GetComponent<MeshRenderer>().material = Mat2;

	}
}
