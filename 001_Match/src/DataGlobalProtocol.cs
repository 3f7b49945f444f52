using Net;
using UnityEngine;

//-- Desc : the requests any screen may send whatever scene is up (a user's play board or lineup, a shop purchase, the
//          quick match's practice invitations ...); each hands on to GProtocol, and a request that could not be sent is logged.
//          The replies come back through the scene's protocol (or GlobalProtocol)
public class DataGlobalProtocol : Singleton<DataGlobalProtocol>
{
	#region Account
	public void OnSend_R_ACCOUNT_PLAYBOARD_MYCLUB(int gameIndex)
	{
		Check("R_ACCOUNT_PLAYBOARD_MYCLUB", GProtocol.OnSend_R_ACCOUNT_PLAYBOARD_MYCLUB(gameIndex));
	}

	public void OnSend_R_ACCOUNT_PLAYBOARD_QUICKMATCH(int gameIndex)
	{
		Check("R_ACCOUNT_PLAYBOARD_QUICKMATCH", GProtocol.OnSend_R_ACCOUNT_PLAYBOARD_QUICKMATCH(gameIndex));
	}

	public void OnSend_R_ACCOUNT_PLAYBOARD_LEAGUE(int gameIndex)
	{
		Check("R_ACCOUNT_PLAYBOARD_LEAGUE", GProtocol.OnSend_R_ACCOUNT_PLAYBOARD_LEAGUE(gameIndex));
	}

	//-- the lineup of another user (a ranking's row)
	public void OnSend_R_VERSUS_USER_LINEUP(int gameIndex)
	{
		Check("R_VERSUS_USER_LINEUP", GProtocol.OnSend_R_VERSUS_USER_LINEUP(gameIndex));
	}
	#endregion

	#region Mission
	//-- tells the server that a contents (the protocol names it) was entered, for the missions that count it
	public void OnSend_N_MISSION_CONTENTS_ENTER(PROTOCOL_TYPE protocol)
	{
		Check(protocol.ToString(), GProtocol.OnSend_N_MISSION_CONTENTS_ENTER(protocol));
	}
	#endregion

	#region Shop
	public void OnSend_R_SHOP_BUY(int shopUID, int slotIndex)
	{
		Check("R_SHOP_BUY", GProtocol.OnSend_R_SHOP_BUY(shopUID, (byte)slotIndex));
	}
	#endregion

	#region QuickMatch - practice
	public void OnSend_R_QUICKMATCH_EXERCISE_INVITE(byte matchQType, int playTypeSettingTID, int gameIndex, byte modeType)
	{
		Check("R_QUICKMATCH_EXERCISE_INVITE", GProtocol.OnSend_R_QUICKMATCH_EXERCISE_INVITE(matchQType, playTypeSettingTID, gameIndex, modeType));
	}

	public void OnSend_R_QUICKMATCH_EXERCISE_INVITE_DENY()
	{
		Check("R_QUICKMATCH_EXERCISE_INVITE_DENY", GProtocol.OnSend_R_QUICKMATCH_EXERCISE_INVITE_DENY());
	}

	//-- the answer to an invitation: isAgree 1 / 0, and why it was refused
	public void OnSend_R_QUICKMATCH_EXERCISE_ANSWER(byte isAgree, byte denyType)
	{
		Check("R_QUICKMATCH_EXERCISE_ANSWER", GProtocol.OnSend_R_QUICKMATCH_EXERCISE_ANSWER(isAgree, denyType));
	}
	#endregion

	private static void Check(string name, Result result)
	{
		if (null != result && false == result.isOK)
			Debug.LogWarningFormat("[ Global ] SEND Packet >> {0} : {1}", name, result);
	}
}
