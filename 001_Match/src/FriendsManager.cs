using System.Collections.Generic;

//-- Desc : the friend lists the friend protocol fills: friends, sent and received requests, search results and recommendations
public class FriendsManager : Singleton<FriendsManager>
{
	List<Friend>		friendList		= new List<Friend>();
	public List<FriendBase>	reqSendList	{ get; private set; }		//!< requests this user sent
	public List<FriendBase>	reqRecvList	{ get; private set; }		//!< requests this user received
	List<FriendSearch>	searchList		= new List<FriendSearch>();
	List<FriendSearch>	recommendList	= new List<FriendSearch>();

	public bool isSearchMode { get; private set; }					//!< showing search results rather than recommendations

	public FriendsManager()
	{
		reqSendList = new List<FriendBase>();
		reqRecvList = new List<FriendBase>();
	}

	public void CleanUp()
	{
		ClearFriends();
		ClearReqSend();
		ClearReqRecv();
		ClearSearch();
		recommendList.Clear();
		isSearchMode = false;
	}

	public void SetSearchMode(bool isSearch)
	{
		isSearchMode = isSearch;
	}

	//-- friends
	public void ClearFriends()					{ friendList.Clear(); }
	public void AddFriend(Friend friend)		{ Add(friendList, friend); }
	public Friend FindFriend(int accountID)		{ return Find(friendList, accountID); }
	public Friend DelFriend(int accountID)		{ return Del(friendList, accountID); }
	public int friendCount						{ get { return friendList.Count; } }
	public Friend GetFriend(int index)			{ return 0 <= index && index < friendList.Count ? friendList[index] : null; }

	//-- friends that can give something first, then the most recently connected
	public void SortingFriend()
	{
		friendList.Sort((l, r) =>
		{
			int result = l.state.CompareTo(r.state);
			return result != 0 ? result : r.finalUseTime.CompareTo(l.finalUseTime);
		});
	}

	//-- sent requests
	public void ClearReqSend()							{ reqSendList.Clear(); }
	public void AddReqSendFriend(FriendBase friend)		{ Add(reqSendList, friend); }
	public FriendBase FindReqSendFriend(int accountID)	{ return Find(reqSendList, accountID); }
	public FriendBase DelReqSendFriend(int accountID)	{ return Del(reqSendList, accountID); }
	public FriendBase GetReqSendFriend(int index)		{ return 0 <= index && index < reqSendList.Count ? reqSendList[index] : null; }

	//-- received requests
	public void ClearReqRecv()							{ reqRecvList.Clear(); }
	public void AddReqRecvFriend(FriendBase friend)		{ Add(reqRecvList, friend); }
	public FriendBase FindReqRecvFriend(int accountID)	{ return Find(reqRecvList, accountID); }
	public FriendBase DelReqRecvFriend(int accountID)	{ return Del(reqRecvList, accountID); }
	public FriendBase GetReqRecvFriend(int index)		{ return 0 <= index && index < reqRecvList.Count ? reqRecvList[index] : null; }

	//-- search results and recommendations
	public void ClearSearch()								{ searchList.Clear(); }
	public void AddSearchFriend(FriendSearch friend)		{ Add(searchList, friend); }
	public FriendSearch DelSearchFriend(int accountID)		{ return Del(searchList, accountID); }
	public void AddRecommendFriend(FriendSearch friend)		{ Add(recommendList, friend); }
	public FriendSearch DelRecommendFriend(int accountID)	{ return Del(recommendList, accountID); }

	//-- the list shown in the search tab: the search results in search mode, else the recommendations
	public List<FriendSearch> searchedList					{ get { return isSearchMode ? searchList : recommendList; } }

	//-- an account is listed once: a new entry replaces the old one
	static void Add<T>(List<T> list, T friend) where T : FriendBase
	{
		if (friend == null)
			return;

		Del(list, friend.accountID);
		list.Add(friend);
	}

	static T Find<T>(List<T> list, int accountID) where T : FriendBase
	{
		return list.Find(f => f.accountID == accountID);
	}

	static T Del<T>(List<T> list, int accountID) where T : FriendBase
	{
		int index = list.FindIndex(f => f.accountID == accountID);
		if (index < 0)
			return null;

		T friend = list[index];
		list.RemoveAt(index);
		return friend;
	}
}
