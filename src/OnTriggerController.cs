/*
 * Acts as either a route waypoint or a level 1 finish line, chosen by this object's own tag. A
 * waypoint reports the Player to the Level2controller two levels up. The finish line fails the
 * level when a RacingCar arrives and, once WayCount reaches 13, succeeds when the Player arrives.
 * Both outcomes are set on GlobalGameHandler flags after a delay.
 */
using UnityEngine;
using System.Collections;

public class OnTriggerController : MonoBehaviour
{

    public GameObject[] fireworks;
    private bool isok = false;
    void Start()
    {
        foreach (var f in fireworks)
        {
            f.SetActive(false); 
        }
    }

    void Update()
    {
        Debug.Log("countttttt " + Level2controller.WayCount);
        
    }

    void OnTriggerEnter(Collider col)
    {
        if (transform.CompareTag("WayPoint"))
        {
            if (col.gameObject.CompareTag("Player"))
            {
                // Requires a Level2controller on this object's grandparent.
                transform.parent.parent.gameObject.GetComponent<Level2controller>().Level2Fun();
            }
        }
        else
        {
            if (GlobalGameHandler.LevelNo == 1)
            {

                if (col.gameObject.CompareTag("RacingCar"))
                {

                    // Stops the rival car and its race logic and idles it; the fail flag is set
                    // two seconds later.
                    col.gameObject.GetComponent<hoMove>().ChangeSpeed(0);                   
                    col.gameObject.GetComponent<RaceController>().enabled = false;
                    col.gameObject.GetComponent<Animation>().CrossFade("idle2");
                
                    StartCoroutine(waitForLevelFail());
                    Debug.Log("Dog Race");
                }
                else if (col.gameObject.CompareTag("Player"))
                {
                    // Crossing the finish before WayCount reaches 13 does nothing.
                    if (Level2controller.WayCount >= 13)
                    {
                        foreach (var f in fireworks)
                        {
                            f.SetActive(true);
                        }
                        StartCoroutine(waitForLevelSuccess());
                        GameObject.FindWithTag("MainCamera").GetComponent<GamPlayController>().GamePlay.SetActive(false);
                        col.gameObject.GetComponent<Animation>().Play("idle");
                    }

                }
            }
        }
        
        
    }
   
    /// <summary>
    /// Waits 5 seconds on level 1 and 2 seconds otherwise before raising LevelSuccessFlag.
    /// </summary>
    IEnumerator waitForLevelSuccess()
    {  if (GlobalGameHandler.LevelNo == 1)
        {
            yield return new WaitForSeconds(5f);
            GlobalGameHandler.LevelSuccessFlag = true;
        }
        else
        {
            yield return new WaitForSeconds(2f);
            GlobalGameHandler.LevelSuccessFlag = true;
        }
    }
    IEnumerator waitForLevelFail()
    {
        yield return new WaitForSeconds(2f);
        GlobalGameHandler.LevelOverFlag = true;
    }

}
