/*
 * Routes the main menu's network replies: Initialize registers OnRecvMessage with the network
 * manager, the play board replies are read by ref into UserInfoBoxUI's shared info and the boards
 * are redrawn, and every other type goes to GlobalProtocol; Destroy registers GlobalProtocol's
 * handler again when the scene ends.
 */
using Net;
using UnityEngine;

//-- Desc : the main menu's protocol: the play board replies fill UserInfoBoxUI's info and the boards show it; the rest goes
//          to GlobalProtocol
public class MainMenuSceneProtocol : IProtocol
{
	public MainMenuScene scene { get; private set; }
	private NetworkManager netMgr { get { return Singleton<NetworkManager>.Inst; } }

	public void Destroy()
	{
		netMgr.RegistRecvCallback(GlobalProtocol.OnRecvMessage);
	}

	public bool Initialize(IScene obj)
	{
		scene = obj as MainMenuScene;
		// Any scene that is not a MainMenuScene gives false, and MainMenuScene.Initialize then
		// stops before building its UI.
		if (null == scene)
			return false;

		netMgr.RegistRecvCallback(OnRecvMessage);
		return true;
	}

	public void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		Debug.LogFormat("[MainMenuSceneProtocol] RECV Packet >> {0} !!", type.ToString());

		// The same info object MainMenuSceneUI.Apply filled with the user's account, so each reply
		// adds its records to it.
		UserInfoBoxUI.SetInfo info = UserInfoBoxUI.GetSetInfo();
		Result result;
		switch (type)
		{
			case PROTOCOL_TYPE.A_ACCOUNT_PLAYBOARD_QUICKMATCH:
				result = GProtocol.OnRecv_A_ACCOUNT_PLAYBOARD_QUICKMATCH(reader, ref info.quickMatchWLD);
				break;
			case PROTOCOL_TYPE.A_ACCOUNT_PLAYBOARD_MYCLUB:
				result = GProtocol.OnRecv_A_ACCOUNT_PLAYBOARD_MYCLUB(reader, ref info.myClubTeamTID, ref info.myClubTeamOverall, ref info.season, ref info.versus);
				break;
			case PROTOCOL_TYPE.A_ACCOUNT_PLAYBOARD_LEAGUE:
				result = GProtocol.OnRecv_A_ACCOUNT_PLAYBOARD_LEAGUE(reader, ref info.league);
				break;
			default:
				GlobalProtocol.OnRecvMessage(type, reader);
				return;
		}

		// A failed read is only logged, and nothing is redrawn; sceneUI can still be null, because
		// the protocol is created before the UI.
		if (!result.isOK)
			Debug.LogErrorFormat("[MainMenuSceneProtocol] <OnRecv_{0}> is Failed!! {1}", type, result);
		else if (null != scene.sceneUI)
			scene.sceneUI.ApplyPlayBoards();
	}
}
