using System.Collections.Generic;

//-- Desc : one friend of the list: the account block plus today's gift and play-reward state and the championship room it is in
public class Friend : FriendBase
{
	//-- what can be done with the friend now; the list is sorted by it (lowest first)
	public enum State
	{
		RecvReward,			//!< a play reward can be taken
		RecvGift,			//!< a gift can be taken
		SendGift,			//!< a gift can be sent
		None,
	}

	public short	sendGiftCount		{ get; private set; }		//!< gifts that may still be sent
	public short	recvGiftCount		{ get; private set; }		//!< gifts that may still be taken
	public byte		sendGiftState		{ get; private set; }		//!< 0: none, 1: cannot send, 2: can send
	public byte		recvGiftState		{ get; private set; }		//!< 0: none, 1: cannot take, 2: can take
	public byte		recvRewardState		{ get; private set; }		//!< 0: none, 1: taken today, 2: can take
	public int		champIndex			{ get; private set; }		//!< championship room the friend is in; 0: none
	public bool		isPlayRewardEffect	{ get; private set; }		//!< show the effect of a reward just taken
	public ExpireTimer inviteTimer		{ get { ExpireTimer timer; sInviteTimers.TryGetValue(inviteAccountID, out timer); return timer; } }	//!< cool-down of an invite sent to the friend
	public State	state				{ get; private set; }

	//-- the invite cool-downs by account: the list is rebuilt on each refresh, the cool-down of an account runs on
	static Dictionary<int, ExpireTimer> sInviteTimers = new Dictionary<int, ExpireTimer>();

	public Friend()
	{
		state = State.None;
	}

	public void SetGiftInfo(short sendGiftCount, short recvGiftCount)
	{
		this.sendGiftCount = sendGiftCount;
		this.recvGiftCount = recvGiftCount;
	}

	public void SetSendGiftState(byte state)	{ sendGiftState = state; }
	public void SetRecvGiftState(byte state)	{ recvGiftState = state; }
	public void SetRecvRewardState(byte state)	{ recvRewardState = state; }
	public void SetChampIndex(int champIndex)	{ this.champIndex = champIndex; }
	public void SetPlayRewardEffect(bool isOn)	{ isPlayRewardEffect = isOn; }

	int inviteAccountID;

	//-- takes the invite cool-down kept for the account (run out while none was started)
	public void SetInviteTimer(int accountID)
	{
		inviteAccountID = accountID;
	}

	//-- starts the invite cool-down of the account
	public void ActiveInviteTimer(float seconds)
	{
		ExpireTimer timer = new ExpireTimer();
		timer.Active(seconds);
		sInviteTimers[inviteAccountID] = timer;
	}

	public void CalcState()
	{
		if (recvRewardState == 2)
			state = State.RecvReward;
		else if (recvGiftState == 2)
			state = State.RecvGift;
		else if (sendGiftState == 2)
			state = State.SendGift;
		else
			state = State.None;
	}
}
