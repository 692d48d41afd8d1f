/*
 * Tracks whether a collider is overlapping this trigger: isTrigger turns true on each
 * OnTriggerStay call and false on any exit.
 */
using UnityEngine;
using System.Collections;

public class OnTriggerL4 : MonoBehaviour
{
    bool isHit = false;
    public bool isTrigger = false;
    void Start()
    {
    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
    }
    void OnTriggerStay(Collider col)
    {
        isTrigger = true;
    }
    void OnTriggerExit(Collider col)
    {
        isTrigger = false;
    }

    IEnumerator waitForWash()
    {
        yield return new WaitForSeconds(8.0f);
    }
}
