/*
 * Runs a 2D level in which the player object collects stars and fails on stones. Start resets the
 * collected count and spawns the first batch at once. After that, the countdown in Update calls
 * SetPosition every eight seconds, which spawns level-specific prefabs under a parent object. Star
 * triggers raise the count, and Update turns that count, per level, into the shared success flag,
 * a fill bar and a score text. Collisions with the bottom collider or with stones set the shared
 * level-over flag. The upward rise is switched on by JumpControl and off by JumpControlRelease.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CollisionControl : MonoBehaviour
{

    public GameObject prefeb;
    public GameObject prefebStone;
    public GameObject prefebStoneSmall;
    public GameObject pos1;
    public GameObject posObject;

    /// <summary>
    /// Update sets its fillAmount from the collected count. Unity clamps fillAmount to the range 0
    /// to 1.
    /// </summary>
    public Image Health;
    public Text score;
    public Text LevelNo;

    public float speedJump;
    Vector3 pos;
    /// <summary>
    /// While this is true, Update moves the object upward every frame.
    /// </summary>
    bool isJump = false;
    private int prefebCount = 1;
  
    /// <summary>
    /// Seconds until the next spawn. Only the first countdown uses the inspector value; later ones
    /// restart at 8.
    /// </summary>
    public float InstantiateTime = 15f;
    /// <summary>
    /// Stars collected in this level. It controls when stones start spawning, the success
    /// threshold, the bar and the score.
    /// </summary>
    int count;

    public GameObject prefebLvl2_1;
    public GameObject prefebLvl2_2;

    public float distance = 10f;

    public AudioClip clp;
    public AudioClip clp1;
    public AudioSource audioSource;

    void Awake()
    {
       
    }
    void Start()
    {
        count = 0;
        score.text = count.ToString();
        LevelNo.text = ("Level" + (GlobalGameHandler.LevelNo+ 1).ToString());
        // Keeps the spawn marker's local x and z. Only y is re-randomised on each spawn.
        pos = posObject.transform.localPosition;
        // Spawns the first batch right away instead of waiting for the timer.
        SetPosition();
    }

    void LevelOneController()
    {
        // This y is used only for the world-space point passed to Instantiate. After parenting,
        // the local position gets a second, independent random y.
        pos = new Vector3(pos.x, Random.Range(-180f, 97f), pos.z);
        GameObject star = Instantiate(prefeb, pos, Quaternion.identity) as GameObject;
        // SetParent keeps the world position by default, so the local position and scale are set
        // explicitly afterwards.
        star.transform.SetParent(pos1.transform);
        star.transform.localPosition = new Vector3(pos.x, Random.Range(-180f, 97f), pos.z);
        star.transform.localScale = new Vector3(1, 1, 1);

        // From five stars on, each spawn adds a stone mirrored vertically about the parent's
        // origin. For example, a star at local y 60 gets a stone at y -60.
        if (count >= 5)
        {
            GameObject stone = Instantiate(prefebStone, pos, Quaternion.identity) as GameObject;
            stone.transform.SetParent(pos1.transform);
            stone.transform.localPosition = new Vector3(pos.x, -star.transform.localPosition.y, pos.z);
            stone.transform.localScale = new Vector3(1, 1, 1);
        }
        // From seven stars on, a small stone is also added at the star's height but at a fixed
        // local x of 1110.
        if (count >= 7)
        {
            GameObject stone = Instantiate(prefebStoneSmall, pos, Quaternion.identity) as GameObject;
            stone.transform.SetParent(pos1.transform);
            stone.transform.localPosition = new Vector3(1110f, star.transform.localPosition.y, pos.z);
            stone.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    /// <summary>
    /// Level index 1 spawns a single item prefab and no obstacles.
    /// </summary>
    void LevelTwoController()
    {
        pos = new Vector3(pos.x, Random.Range(-180f, 97f), pos.z);
        GameObject item = Instantiate(prefebLvl2_1, pos, Quaternion.identity) as GameObject;
        item.transform.SetParent(pos1.transform);
        item.transform.localPosition = new Vector3(pos.x, Random.Range(-180f, 97f), pos.z);
        item.transform.localScale = new Vector3(1, 1, 1);

    }

  
    /// <summary>
    /// Picks the spawner from GlobalGameHandler.LevelNo. Level indices other than 0 and 1 spawn
    /// nothing here, so their star count can only come from objects already in the scene.
    /// </summary>
    void SetPosition()
    {
        Debug.Log(GlobalGameHandler.LevelNo);
        if (GlobalGameHandler.LevelNo == 0)
        {
            LevelOneController();
        }
        else if (GlobalGameHandler.LevelNo == 1)
        {
            LevelTwoController();
        }
        Debug.Log(Random.Range(-180f, 97f));
    }
    void Update()
    {
        // Raises the success flag once the count reaches the level's threshold. The thresholds are
        // 10 for level 0, 20 for levels 1 to 3, 40 for 4, 50 for 5, 100 for 6 and 7, 150 for 8 and
        // 9, 200 for 10 and 11, and 250 for 12 to 14. Each branch fires only while the flag is
        // still false.
        if (count >= 10 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 0)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if(count >= 20 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 1)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 20 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 2)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 20 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 3)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 40 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 4)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 50 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 5)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 100 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 6)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 100 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 7)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 150 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 8)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 150 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 9)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 200 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 10)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 200 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 11)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 250 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 12)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 250 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 13)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else if (count >= 250 && !GlobalGameHandler.LevelSuccessFlag && GlobalGameHandler.LevelNo == 14)
        {
            GlobalGameHandler.LevelSuccessFlag = true;
        }

        Debug.Log(Health.fillAmount);

        // Points per star times the bar factor gives each star's share of the bar. For example,
        // level 2 gives 50 × 0.001 = 0.05, so 20 stars fill the bar, which matches that level's
        // threshold. For levels 8 and 9 the bar reaches only about 0.99 at 150 stars.
        if (GlobalGameHandler.LevelNo == 0)
        {
            // This is integer math: count * 10 / 10 equals count, so each star adds 0.1.
            Health.fillAmount = (((count * 10) / 10) * .1f);
            score.text = ((count * 10).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 1)
        {
            Health.fillAmount = (((count * 10) / 10) * .05f);
            score.text = ((count * 10).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 2)
        {
            Health.fillAmount = (((count * 50) ) * .001f);
            score.text = ((count * 50).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 3)
        {
            Health.fillAmount = (((count * 50) ) * .001f);
            score.text = ((count * 50).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 4)
        {
            Health.fillAmount = (((count * 25) ) * .001f);
            score.text = ((count * 25).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 5)
        {
            Health.fillAmount = (((count * 20)) * .001f);
            score.text = ((count * 20).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 6)
        {
            Health.fillAmount = (((count * 20)) *.0005f);
            score.text = ((count * 20).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 7)
        {
            Health.fillAmount = (((count * 20)) * .0005f);
            score.text = ((count * 20).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 8)
        {
            Health.fillAmount = (((count * 20)) *.00033f);
            score.text = ((count * 20).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 9)
        {
            Health.fillAmount = (((count * 20) ) *.00033f);
            score.text = ((count * 20).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 10)
        {
            Health.fillAmount = (((count * 100) ) *.00005f);
            score.text = ((count * 100).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 11)
        {
            Health.fillAmount = (((count * 100)) * .00005f);
            score.text = ((count * 100).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 12)
        {
            Health.fillAmount = (((count * 40)) * .0001f);
            score.text = ((count * 40).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 13)
        {
            Health.fillAmount = (((count * 40)) * .0001f);
            score.text = ((count * 40).ToString());
        }
        else if (GlobalGameHandler.LevelNo == 14)
        {
            Health.fillAmount = (((count * 40)) * .0001f);
            score.text = ((count * 40).ToString());
        }

        if (isJump)
        {
            Debug.Log(transform.localPosition.y);
            // Rises at speedJump units per second along the object's up axis until local y passes
            // 280.5. The limit is tested in local space, but the move is applied in world space.
            if(transform.localPosition.y <= 281 - .5f)
            {
                transform.position += transform.up * Time.deltaTime * speedJump;
            }
        }
        // Pauses the spawn countdown while the time scale is zero.
        if (Time.timeScale != 0)
        {
            InstantiateTime -= Time.deltaTime;
            if (InstantiateTime <= 0)
            {
                // Later spawns repeat every 8 seconds of scaled time, whatever InstantiateTime
                // started at.
                InstantiateTime = 8f;
                SetPosition();

            }
        }
      
    }
    void OnCollisionEnter2D(Collision2D coll)
    {
        Debug.Log(coll.collider.name);
        // Obstacles are matched by name. Spawned stones carry the "(Clone)" suffix that Unity adds
        // to instantiated copies, so renaming a prefab changes what matches here.
        if(coll.collider.name == "BottomCollider" || coll.collider.name == "Stone(Clone)" || coll.collider.name == "Stone 1(Clone)" || coll.collider.name == "Stone")
        {
            audioSource.PlayOneShot(clp1);

            // Only raises the shared flag and plays the sound; nothing here stops movement or
            // spawning.
            GlobalGameHandler.LevelOverFlag = true;
        }
        
        
    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        
        Debug.Log("Trigger   " + coll.name);
        
        // A tagged star hides itself, while an object named Star1 hides its parent. Both add one
        // to the count.
        if(coll.CompareTag("Star"))
        {
            count++;
            audioSource.PlayOneShot(clp);
            // Deactivating the star disables its collider, so the same star cannot be counted
            // twice.
            coll.gameObject.SetActive(false);
        }
        else if(coll.name == "Star1")
        {
            count++;
            audioSource.PlayOneShot(clp);
            coll.transform.parent.gameObject.SetActive(false);
        }
       
    }
    IEnumerator jumpWait(float t)
    {
        yield return new WaitForSeconds(t);
        isJump = false;
    }
    /// <summary>
    /// Starts the continuous rise in Update, which lasts until JumpControlRelease is called or the
    /// height limit is reached.
    /// </summary>
    public void JumpControl()
    {
        isJump = true;
    }

    public void JumpControlRelease()
    {
        isJump = false;
    }
}
