/*
 * Handles the player's jump and camera switching. J or OnJumpPress starts a jump that plays the
 * Jump clip once and pushes the player back while the CharacterController is off. Releasing J or
 * calling OnJumpRelease clears the jump after the clip's length. K or ChangeCameraFun cycles the
 * main camera through three targets by message.
 */
using UnityEngine;
using System.Collections;

public class PlayeManager : MonoBehaviour
{


	private Vector3 MoveDir = Vector3.zero;
	public float speed = 6.0F;
	public float gravity = 20.0F;
	public float jumpSpeed = 8.0F;
	public static bool isJump=false;
	private bool isUp=false;
	private int CamValue=0; 
	public Material SecondDog;
	void Start()
	{
		isJump=false;
		if(GlobalGameHandler.LevelNo>=3)
		{
			// From level 3 on, the child polySurface1 gets the SecondDog material.
			transform.FindChild ("polySurface1").GetComponent<SkinnedMeshRenderer> ().material=SecondDog;
		}
	}

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.K))
		{ Debug.Log("Change Camera");
			ChangeCameraFun();
		}
		if (Input.GetKeyDown(KeyCode.J))
		{
			isJump=true;
			Debug.Log("jump");
		}
		if (Input.GetKeyUp(KeyCode.J))
		{
			StartCoroutine(JumpWait());
			Debug.Log("jumpFalse");
		}
		// While jumping the CharacterController is disabled so the direct Translate moves the
		// player backward on local z, 1.4 units a frame at 30 frames a second whatever the frame
		// rate; nothing moves when time is paused.
		if (isJump && isUp) {
			GetComponent<CharacterController> ().enabled = false;
			if (Time.timeScale != 0) {
				transform.Translate (0, 0, -1.4f * 30f * Time.deltaTime);
			} else {
				transform.Translate (0,0,0);
			}
		} else {
			GetComponent<CharacterController>().enabled=true;
		}
		// A jump begins only while LevelPauseFlag is false and isUp is not set, so this runs once
		// per jump; the backward move above starts on the next frame.
		if(isJump && GlobalGameHandler.LevelPauseFlag==false && isUp==false)
		{
			isUp=true;
			Debug.Log("Jump");
			transform.GetComponent<Animation>().CrossFade("Jump",0.4f,PlayMode.StopAll);
			transform.GetComponent<Animation>().wrapMode=WrapMode.Once;
		}
	}
	IEnumerator JumpWait()
	{

		// Waits the Jump clip's length so the flags clear after the animation finishes.
		yield return new WaitForSeconds(transform.GetComponent<Animation>()["Jump"].length);
		GetComponent<Animation>().CrossFade("idle");
		isJump=false;
		isUp=false;
		Debug.Log("IsJump false");
	}
	IEnumerator Waiting ()
	{
		yield return new WaitForSeconds (0.001f);
		CharacterController controller = GetComponent<CharacterController>();
		if (controller.isGrounded)
		{
			MoveDir = Vector3.down;
			MoveDir *= speed;
			MoveDir.y = jumpSpeed;
			controller.Move(MoveDir * Time.deltaTime);
		}
		Debug.Log ("Controller Move");
	}
	public void OnJumpPress(bool isJumpArgu)
	{

		isJump = isJumpArgu;
	}
	public void OnJumpRelease()
	{
		StartCoroutine(JumpWait());
	}
	public void ChangeCameraFun()
	{	
		// CamValue cycles 1, 2, 0, so the first call sends ChangeTarget1.
		CamValue++;
		if(CamValue>=3)
		{
			CamValue=0;
		}
		if(CamValue==0)
		{
			// SendMessageUpwards calls the method on the camera object and its parents.
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
		}
		else if(CamValue==1)
		{
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");
		}
		else if(CamValue==2)
		{
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget2");
		}
	}
}
