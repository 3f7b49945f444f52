using System.Collections.Generic;

//-- Desc : the notifications the server keeps for the user (new mail, a mission to collect, a free gacha ...), by type and
//          TID; the load and the update push fill it, and the screens on view and the notification icons are refreshed when one changes
public class GameNotiManager : Singleton<GameNotiManager>
{
	private Dictionary<GameNotiType, Dictionary<int, int>> notis = new Dictionary<GameNotiType, Dictionary<int, int>>();

	//-- the value of the notification type / TID (0 : none)
	public void UpdateNotification(GameNotiType type, int TID, int value)
	{
		Dictionary<int, int> byTID;
		if (false == notis.TryGetValue(type, out byTID))
		{
			byTID = new Dictionary<int, int>();
			notis.Add(type, byTID);
		}

		if (0 == value)
			byTID.Remove(TID);
		else
			byTID[TID] = value;

		RefreshUI.Refresh();
		Singleton<GameNotiIconUIManager>.Inst.Refresh();
	}

	//-- whether the user has a notification of the type (of any TID)
	public bool IsOn(GameNotiType type)
	{
		Dictionary<int, int> byTID;
		return notis.TryGetValue(type, out byTID) && 0 < byTID.Count;
	}
}
