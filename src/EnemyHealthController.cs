/*
 * Tracks one enemy's health on a 0 to 100 scale, mirrors it to a UI bar, and escalates damage as
 * it falls: fire effects first, then gravity and physics. A one-time death sequence follows at
 * zero. Helicopters and ground units die in Update once health reaches zero, while cars die only
 * through OnFire. Each death lowers GlobalGameHandler.LevelTargetCount, and waitforLevel later
 * raises LevelSuccessFlag once that count hits zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EnemyHealthController : MonoBehaviour {
	public Image health;
	public float healthValue;
	public bool isHealthZero=false,IsHeli=false,isRobot=false,IsCar=false;
	public GameObject[] fire;
	public GameObject[] Nos;
	public GameObject Sparks;
	void Start () {
		foreach(GameObject g in fire){
			g.SetActive(false);
		}

		healthValue = 100;
		health.fillAmount = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(healthValue<=20 && healthValue>5){
			if(IsHeli)
			fire[0].SetActive(true);
		}else if(healthValue<=5){
			// The catch swallows the index error when fire has fewer than two entries.
			try{
				fire[1].SetActive(true);


			}catch{}

			if(GetComponent<Rigidbody>()!=null  ){
				GetComponent<Rigidbody>().useGravity =true;
				GetComponent<Rigidbody>().isKinematic = false;
			}


		}
		// Maps health to the bar: 35 gives a fill of 0.35.
		health.fillAmount = healthValue * 0.01f;
		// isHealthZero makes this run once; cars are excluded because their death goes through
		// OnFire instead.
		if ((healthValue <= 0) && !isHealthZero && !IsCar) {
			transform.tag = "Dead";

			if (IsHeli) {
				GetComponent<RotationObject> ().enabled = true;
				StartCoroutine (waitForRotate ());
				try {
					transform.GetChild (1).gameObject.GetComponent<RotateTurret1> ().enabled = false;
					transform.GetChild (2).gameObject.GetComponent<RotateTurret1> ().enabled = false;
					
					
				} catch {
					
				}
				Destroy (GetComponent<hoMove> ());



			} else {
				GetComponent<Animator> ().Play ("DeathBack");	
				Destroy (GetComponent<Animator> ());
				Destroy (GetComponent<CharacterController> ());
				GetComponent<RotateTurret> ().enabled = false;
				
			}
			// The added Rigidbody with mass 100 lets the body fall and tumble now that the
			// animator or path movement is gone.
			GetComponent<BoxCollider>().enabled = true;
			gameObject.AddComponent<Rigidbody> ();
			GetComponent<Rigidbody> ().mass = 100;

			try {
				GetComponent<MapMarker> ().enabled = false;
			} catch {
				
			}
			GlobalGameHandler.LevelTargetCount--;
			isHealthZero = true;
			StartCoroutine (waitforLevel ());
		}
	}
	/// <summary>
	/// Used by helicopters, which need at least three fire entries: the third lights after 5
	/// seconds and the first two go out 8 seconds later.
	/// </summary>
	IEnumerator waitForRotate(){
		yield return new WaitForSeconds (5);
		fire[2].SetActive(true);
		yield return new WaitForSeconds (8);
		fire[0].SetActive(false);
		fire[1].SetActive(false);
	}
	public void OnFire(){
		if(IsCar){
			foreach(GameObject g in fire){
				g.SetActive(true);
			}
			
			transform.tag="Dead";
			try{
				transform.GetChild(1).gameObject.GetComponent<RotateTurret1>().enabled=false;
			}catch{}
			try{
				GetComponent<MapMarker>().enabled=false;
			}catch{}
			Destroy(GetComponent<hoMove>());
			Destroy(GetComponent<TyerRotation>());
			GlobalGameHandler.LevelTargetCount--;
			StartCoroutine(waitforLevel());
			
			
		}
	}
	/// <summary>
	/// Runs 7 seconds after each death, first hiding the health bar's grandparent and then stopping
	/// the helicopter spin. If the count has reached zero, it sets the success flag.
	/// </summary>
	IEnumerator waitforLevel(){
	yield return new WaitForSeconds(2);

		try{
		health.gameObject.transform.parent.parent.gameObject.SetActive(false);
		}catch{}
		yield return new WaitForSeconds(5);
	
		try{
		
			
		if(GetComponent<RotationObject>()!=null){
			Debug.Log("iNNNNNN s");
			GetComponent<RotationObject>().enabled=false;
			}
		}catch{}
		if(GlobalGameHandler.LevelTargetCount==0 && GlobalGameHandler.LevelSuccessFlag==false){
			GlobalGameHandler.LevelSuccessFlag = true;
		}

	}
	void OnControllerColliderHit(ControllerColliderHit hit){
		Debug.Log("Kick Enemy Health"+hit.collider.tag);
		// Sparks appear only once this enemy is tagged Dead.
		if(hit.collider.transform.tag=="PlayerKick" && transform.tag == "Dead"){
			Instantiate(Sparks,hit.point,Quaternion.identity);
		}
	}
}
