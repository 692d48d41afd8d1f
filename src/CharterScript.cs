/*
 * An empty MonoBehaviour that gives its object no state or behaviour.
 */
using UnityEngine;

public class CharterScript : MonoBehaviour {
}
