/*
 * Button callbacks for play: forward and backward set static flags while held, pause freezes time
 * and swaps panels, and Escape toggles pause and resume.
 */
using UnityEngine;

public class GUIController : MonoBehaviour {			
	private PlayerControl playerControl;
	/// <summary>
	/// Static, so every instance shares one value and other code can read it without a reference.
	/// </summary>
	public static bool forwardButtonFlag = false;
	public static bool backwardButtonFlag = false;
	public GameObject gamePlayPanel;
	private bool pauseButtonFlag=false;

	void Start(){
		playerControl = GameObject.Find("Player").GetComponent<PlayerControl>();
	}
	
	//--callback button Control
	/// Button Missile
	public void MissleButtonPress(){
	}
		
	/// Button Change to Target Locking Bullet 
	public void BulletButtonPress(){
	}
	
	/// Button Change to Target Locking Missile
	public void GuideMissileButtonPress(){
	}
		
	/// Forward Button
	public void ForwardButtonPress(){
		forwardButtonFlag = true;
	}
	public void ForwardButtonReleased(){
		forwardButtonFlag = false;
	}
		
	/// Backward Button
	public void BackwardButtonPress(){
		backwardButtonFlag = true;
	}
	public void BackwardButtonReleased(){
		backwardButtonFlag = false;
	}

	/// Pause Button
	public void PauseButtonPress(){
		pauseButtonFlag = true;

		// Pausing while already paused does nothing.
		if(Time.timeScale != 0.0f) {
			gamePlayPanel.SetActive(false);
			GameObject.Find("UI Root/Camera/Pause").GetComponent<SpringPanel>().target = new Vector3(0f, 0f, 0f);
			GameObject.Find("UI Root/Camera/Pause").GetComponent<SpringPanel>().enabled = true;

			GameObject.Find("Player").GetComponent<Indicator>().enabled = false;
			GameObject.Find("Player").GetComponent<RadarSystem>().enabled = false;
		
			// A zero timeScale halts deltaTime-based motion and physics until resume restores it
			// to 1.
			Time.timeScale = 0.0f;
			GameObject.Find("Player").GetComponent<AudioSource>().Pause();
		} 
	}

	public void PressedResumePause(){
		pauseButtonFlag = false;
		Time.timeScale = 1f; //Resume the game
		gamePlayPanel.SetActive(true);
		// Springs the pause panel to y 1000, away from the origin it moves to when pausing.
		GameObject.Find("Pause").GetComponent<SpringPanel>().target = new Vector3(0f, 1000f, 0f);
		GameObject.Find("Pause").GetComponent<SpringPanel>().enabled = true;

		// Re-enables the Player components that pausing disabled.
		GameObject.Find("Player").GetComponent<Indicator>().enabled = true;
		GameObject.Find("Player").GetComponent<RadarSystem>().enabled = true;

		GameObject.Find("Player").GetComponent<AudioSource>().Play();
	}

	private void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// Both timeScale and the flag must agree, so Escape resumes only a pause this
			// controller started.
			if (Time.timeScale > 0.5f && pauseButtonFlag==false){
				PauseButtonPress();
			}
			else if (Time.timeScale == 0.0f && pauseButtonFlag==true){
				PressedResumePause();
			}
		}
	}
}
