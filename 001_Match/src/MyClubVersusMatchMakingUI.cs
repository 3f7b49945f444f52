using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 대전 매칭시작창 : 상대를 찾았다 (경기 번호). 매치 서버에 접속해 경기방에 들어오면 그렇게 알린다.
/// </summary>
public class MyClubVersusMatchMakingUI : UIBase
{
	[SerializeField] Text	txtMatch;		//!< 경기 번호.
	[SerializeField] Text	txtState;		//!< 매치 서버 접속 / 경기방 입장.

	public static MyClubVersusMatchMakingUI Open(int matchID)
	{
		MyClubVersusMatchMakingUI instance = MainUI.ActiveUI<MyClubVersusMatchMakingUI>(UI.MyClubVersusMatchMakingUI, new UIResc("MyClub", "MyClubVersusMatchMakingUI"), 920, true);
		if (null != instance)
		{
			UIUtil.SetText(instance.txtMatch, matchID.ToString());
			UIUtil.SetText(instance.txtState, SERVER_TYPE.ASERVER.ToString());
		}
		return instance;
	}

	/// <summary>
	/// 매치 서버의 경기방에 들어왔다.
	/// </summary>
	public static void OnJoin()
	{
		MyClubVersusMatchMakingUI instance = MainUI.GetUI<MyClubVersusMatchMakingUI>(UI.MyClubVersusMatchMakingUI);
		if (null != instance)
			UIUtil.SetText(instance.txtState, Net.PROTOCOL_TYPE_AX.A_USER_JOIN.ToString());
	}

	public static void Close()
	{
		MyClubVersusMatchMakingUI instance = MainUI.GetUI<MyClubVersusMatchMakingUI>(UI.MyClubVersusMatchMakingUI);
		if (null != instance)
			instance.SetActive(false);
	}

	public override bool Shuts()
	{
		return true;
	}
}
