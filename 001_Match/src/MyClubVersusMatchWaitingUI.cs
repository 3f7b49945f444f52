using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// 대전 대기창 : 대전 큐에서 상대를 기다린다. 취소 (큐에서 빠진다), 연장 (기다리는 범위를 넓힌다).
/// </summary>
public class MyClubVersusMatchWaitingUI : UIBase
{
	[SerializeField] Text	txtType;		//!< 기다리는 대전.

	public VersusType versusType { get; private set; }

	public static MyClubVersusMatchWaitingUI Open(VersusType type)
	{
		MyClubVersusMatchWaitingUI instance = MainUI.ActiveUI<MyClubVersusMatchWaitingUI>(UI.MyClubVersusMatchWaitingUI, new UIResc("MyClub", "MyClubVersusMatchWaitingUI"), 920, true);
		if (null != instance)
		{
			instance.versusType = type;
			UIUtil.SetText(instance.txtType, type.ToString());
		}
		return instance;
	}

	public static void Close()
	{
		MyClubVersusMatchWaitingUI instance = MainUI.GetUI<MyClubVersusMatchWaitingUI>(UI.MyClubVersusMatchWaitingUI);
		if (null != instance)
			instance.SetActive(false);
	}

	public override bool Shuts()
	{
		OnClickCancel();
		return true;
	}

	/// <summary>
	/// (버튼) 취소 : 응답이 창을 닫는다.
	/// </summary>
	public void OnClickCancel()
	{
		Net.GProtocol.OnSend_R_VERSUS_Q_CANCEL(versusType);
	}

	/// <summary>
	/// (버튼) 연장.
	/// </summary>
	public void OnClickExtend()
	{
		if (VersusType.Action == versusType)
			Net.GProtocol.OnSend_R_VERSUS_ACTION_Q_EXTEND();
		else
			Net.GProtocol.OnSend_R_VERSUS_HIGHLIGHT_Q_EXTEND();
	}
}
