using UnityEngine;

//-- Desc : a time limit that runs out a number of seconds after it was set, on the unscaled clock (time scale does not slow it)
public class ExpireTimer
{
	public float expireTime { get; private set; }

	public ExpireTimer()
	{
		expireTime = 0.0f;
	}

	//-- runs out seconds from now
	public void Active(float seconds)
	{
		expireTime = Time.unscaledTime + seconds;
	}

	public bool isExpire { get { return expireTime <= Time.unscaledTime; } }
}
