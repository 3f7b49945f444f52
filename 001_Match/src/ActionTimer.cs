//-- Desc : calls an action when its time limit runs out; a repeating one starts over each time
public class ActionTimer
{
	public ExpireTimer remainTimer;
	public bool isRepeat { get; private set; }
	public bool isExpire { get { return remainTimer.isExpire; } }

	private int expireSec;
	private System.Action onAction;
	private bool isDone;

	public ActionTimer(int expireSec, System.Action action, bool isRepeat)
	{
		remainTimer = new ExpireTimer();
		this.isRepeat = isRepeat;
		Refresh(expireSec, action);
	}

	//-- sets the time limit again, from now
	public void Refresh(int expireSec, System.Action action)
	{
		this.expireSec	= expireSec;
		onAction		= action;
		isDone			= false;
		remainTimer.Active(expireSec);
	}

	//-- each update: calls the action once the time has run out
	public void Action()
	{
		if (isDone || false == remainTimer.isExpire)
			return;

		if (isRepeat)
			remainTimer.Active(expireSec);
		else
			isDone = true;

		if (null != onAction)
			onAction();
	}
}
