/*
 * Holds movement values, static flags and coroutines for a character controller; Start, Update and
 * most public actions have empty bodies. DogDown starts JumpWait, which after 0.7 seconds clears
 * the static Jump flag and re-enables every hurdle's box collider. In the scene named level4 it
 * also turns the character controller back on. The remaining coroutines do a one-frame grounded
 * hop, switch to an idle or death animation, hide the slider, or freeze time after a delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DogManager : MonoBehaviour
{
	public float speed = 6.0f;
	public float gravity = 20.0f;
	public float jumpSpeed = 8.0f;
	private Vector3 MoveDir = Vector3.zero;

    public AudioClip bark;
    public float offSetRayOrigin;
    RaycastHit hit;
    Transform mySelf;
    public GameObject DogAttack;
    public bool isAttacking = false;
    bool check;

    public int count;
    public bool isClick;
    public Slider ParkSlider;
    public GameObject PSlider;

    /// <summary>
    /// Static, so the value is shared by every DogManager and can be read by other scripts without
    /// a reference.
    /// </summary>
    public static bool Jump = false;
    public GameObject[] Hurdles;

    public static bool isattackingAnimation = false;

    bool onceAnimation;

    private void Awake()
    {
        
    }
void Start()
	{
    }
	
	// Update is called once per frame
	void Update()
	{
      
    }
   
    IEnumerator Waiting()
    {

        yield return new WaitForSeconds(.2f);

        CharacterController controller = GetComponent<CharacterController>();



        // Moves only if the controller is grounded when the 0.2-second wait ends. The move is a
        // single frame's step, not a sustained jump.
        if (controller.isGrounded)
        {
            MoveDir = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            MoveDir = transform.TransformDirection(MoveDir);
            MoveDir *= speed;
            MoveDir.y = jumpSpeed;
            // Gravity is subtracted for one frame. With jumpSpeed 8, gravity 20 and a deltaTime of
            // 0.02 s, the vertical speed is 8 - 0.4 = 7.6.
            MoveDir.y -= gravity * Time.deltaTime;
            controller.Move(MoveDir * Time.deltaTime);

        }


    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Debug.Log(hit.collider.gameObject.name);
      
    }


    void OnTriggerEnter(Collider col)
    {

    }
    void OnTriggerStay(Collider col)
    {
        
    }
    void OnTriggerExit(Collider col)
    {
        

    }
public void DogAttackZombie()
{
}


	public void AttackZombie()
	{
	}

    public void DogDown()
    {

        StartCoroutine(JumpWait());
    }
    public void EatingFood()
    {
    }

    public void EatingFoodRelease()
    {
    }
   

    void AttackZombie2()
    {
        transform.GetComponent<Animation>().CrossFade("idel", 0.2f);
        isAttacking = false;
    }

	IEnumerator Delay(float t){
		PSlider.SetActive(false);
		yield return new WaitForSeconds(t+5f);
	}


	IEnumerator KillZombie(float t, GameObject hitObj)
	{
		yield return new WaitForSeconds(t+1);
         // WrapMode.Once makes the death clip play a single time instead of looping.
         hitObj.GetComponent<Animation>().wrapMode = WrapMode.Once;
        hitObj.GetComponent<Animation>().CrossFade("Death2", 0.2f);
        hitObj.transform.GetChild(0).gameObject.SetActive(false);
        transform.GetComponent<Animation>().CrossFade("Idel", 0.2f);
        isattackingAnimation = false;
    }

    IEnumerator JumpWait()
    {
        yield return new WaitForSeconds(.7f);
        Jump = false;
        // Every entry in Hurdles needs a BoxCollider; otherwise GetComponent returns null and this
        // line throws.
        foreach (GameObject fence in Hurdles)
        {
            fence.GetComponent<BoxCollider>().enabled = true;

        }
        // Compares against the loaded scene's name, so renaming that scene stops this branch from
        // running.
        if (Application.loadedLevelName == "level4")
        {

            gameObject.GetComponent<CharacterController>().enabled = true;
        }
    }

    IEnumerator WaitSuccess()
    {
        yield return new WaitForSeconds(2f);
        // Freezes the game after a two-second wait, which is itself measured in scaled time.
        Time.timeScale = 0;
    }


    IEnumerator WaitingForJump()
    {

        yield return new WaitForSeconds(.2f);

        CharacterController controller = GetComponent<CharacterController>();



        if (controller.isGrounded)
        {
            MoveDir = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
            MoveDir = transform.TransformDirection(MoveDir);
            MoveDir *= speed;
            MoveDir.y = jumpSpeed;
            // Unlike Waiting, gravity is added here, so the same values give a vertical speed of
            // 8.4 instead of 7.6.
            MoveDir.y += gravity * Time.deltaTime;
            controller.Move(MoveDir * Time.deltaTime);

        }


    }
}
