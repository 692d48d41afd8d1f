// Plain stand-in for the minimap marker: the scripts only switch it on and off.
using UnityEngine;

public class MapMarker : MonoBehaviour { }
