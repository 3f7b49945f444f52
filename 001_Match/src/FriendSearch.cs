//-- Desc : a searched or recommended account, flagged when it is already a friend or a request to or from it is pending
public class FriendSearch : FriendBase
{
	public bool isFriend	{ get; private set; }
	public bool isRequest	{ get; private set; }

	public void SetFriendState(bool isFriend)
	{
		this.isFriend = isFriend;
	}

	public void SetRequestState(bool isRequest)
	{
		this.isRequest = isRequest;
	}
}
