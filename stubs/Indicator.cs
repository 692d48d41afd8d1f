// Plain stand-in for the off-screen target indicator: the scripts only switch it on and off.
using UnityEngine;

public class Indicator : MonoBehaviour { }
