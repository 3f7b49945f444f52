/*
 * Accumulates scaled frame time while a caller ticks it once per frame with AddDeltaTime. Setting
 * Active, to either value, resets the count to zero.
 */
using UnityEngine;

public class CustomTimer
{
    protected bool active { get; set; }
    protected float time { get; set; }

    public bool Active
    {
        get { return active; }
        set
        {
            active = value;
            time = 0f;
        }
    }
    public float Time
    {
        get { return time; }
        set { time = value; }
    }

    ~CustomTimer()
    {

    }

    public void AddDeltaTime()
    {
        time += UnityEngine.Time.deltaTime;
    }
}
