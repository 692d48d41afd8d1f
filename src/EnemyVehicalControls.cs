using UnityEngine;

public class EnemyVehicalControls : MonoBehaviour {
	public GameObject[] tyers;
	void Awake () {
		// Takes the first four children as tyres, so the vehicle needs at least four children.
		tyers = new GameObject [4];
		for (int i =0;i<4;i++) {
			tyers [i] = transform.GetChild (i).gameObject;

		}
		}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Stops the path movement and tyre spin when another vehicle or player enters.
	/// </summary>
	public void OnTriggerEnter(Collider col){
		if (col.tag == "Robot" || col.tag == "Player" || col.tag =="EnemyCar"){
			GetComponent<hoMove>().Pause();
			GetComponent<hoMove>().enabled = false;

			foreach(GameObject g in tyers)
				g.GetComponent<RotationObject>().enabled=false;
		}

	}
	public void OnTriggerStay(Collider col){
		
	}
	/// <summary>
	/// Resumes the path and tyre spin when another vehicle or player leaves.
	/// </summary>
	public void OnTriggerExit(Collider col){
		Debug.Log ("Exit");
		if (col.tag == "Robot" || col.tag == "Player" || col.tag =="EnemyCar"){
			GetComponent<hoMove>().enabled = true;
			GetComponent<hoMove>().Resume();
			foreach(GameObject g in tyers)
				g.GetComponent<RotationObject>().enabled=true;
		}
	}
	public void TyerControl(){
		foreach(GameObject g in tyers)
			g.GetComponent<RotationObject>().enabled=false;
	}
}
