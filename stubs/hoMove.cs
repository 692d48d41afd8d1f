// Plain stand-in for the waypoint path mover hoMove: there is no path editor here, so while enabled and
// not paused it moves its object forward at its speed.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public float speed = 5f;
    bool paused;

    void Update()
    {
        if (!paused) transform.position += transform.forward * speed * Time.deltaTime;
    }

    public void Pause() { paused = true; }
    public void Resume() { paused = false; }
    public void ChangeSpeed(float value) { speed = value; }
}
