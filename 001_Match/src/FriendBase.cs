//-- Desc : a friend entry's account block (OnRead_FRIEND_BASE): who it is, when last seen, what records it shows
public class FriendBase
{
	public int		accountID		{ get; private set; }
	public byte		division		{ get; private set; }		//!< account id division
	public string	accountName		{ get; private set; }
	public long		finalUseTime	{ get; private set; }		//!< last connection time
	public int		userExp			{ get; private set; }
	public byte		optionFlag		{ get; private set; }		//!< 0: not connected, 1: records shown, 2: club records shown
	public int		teamTID			{ get; private set; }

	public int		remainTime;									//!< seconds the entry (request) stays; 0: expired

	public void SetAccountBase(int accountID, byte division, string accountName, long finalUseTime, int userExp)
	{
		this.accountID		= accountID;
		this.division		= division;
		this.accountName	= accountName;
		this.finalUseTime	= finalUseTime;
		this.userExp		= userExp;
	}

	public void SetFriendData(byte optionFlag, int teamTID)
	{
		this.optionFlag		= optionFlag;
		this.teamTID		= teamTID;
	}
}
