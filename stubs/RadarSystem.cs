// Plain stand-in for the HUD radar: the scripts only switch it on and off.
using UnityEngine;

public class RadarSystem : MonoBehaviour { }
