using UnityEngine;

public class LightContorl : MonoBehaviour {
	public GameObject lightt;
	public float LightDuration = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Skipped while paused; once started, the light toggles every 0.8 seconds.
		if(Time.timeScale!=0){
			LightDuration -= Time.deltaTime;
						if (LightDuration <= 0) {
								LightDuration = 0.8f;
								if (lightt.activeSelf) {
										lightt.SetActive (false);
								} else {
									
										lightt.SetActive (true);
								}
				}
		}
	}
}
