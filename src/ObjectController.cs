/*
 * Activates every GameObject listed in obj when the component starts.
 */
using UnityEngine;

public class ObjectController : MonoBehaviour
{

    public GameObject[] obj;

    void Start()
    {
        foreach (var o in obj)
        {
            o.SetActive(true);
        }
    }

    void Update()
    {

    }


}
