using System;

//-- Desc : a time limit that runs out a number of seconds after it was set, on the clock (the server's limits are real time:
//          a limit goes on while the game is paused or in the background); expireTime is the moment, to show as a clock time.
//          A value: a timer never set (default) has run out
public struct ExpireTimer
{
	public DateTime expireTime { get; private set; }

	public ExpireTimer()
	{
		expireTime = DateTime.Now;
	}

	//-- runs out seconds from now
	public void Active(float seconds)
	{
		expireTime = DateTime.Now.AddSeconds(seconds);
	}

	public void Active(TimeSpan time)
	{
		expireTime = DateTime.Now.Add(time);
	}

	public bool isExpire { get { return expireTime <= DateTime.Now; } }

	//-- the time left (zero once run out)
	public TimeSpan remainTime
	{
		get
		{
			TimeSpan remain = expireTime - DateTime.Now;
			return (TimeSpan.Zero < remain) ? remain : TimeSpan.Zero;
		}
	}

	//-- the whole time left in seconds
	public double totalSeconds { get { return remainTime.TotalSeconds; } }

	//-- the seconds part of the time left (0 .. 59)
	public int seconds { get { return remainTime.Seconds; } }
}
