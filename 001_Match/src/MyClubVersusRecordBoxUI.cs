using System.Text;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// 대전 전적 보기 박스 : 한 대전 종류의 종합 전적 (승-무-패, 최다 연승) 과 경기 기록 (상대, 점수, 승패).
/// 열면 두 기록을 요청하고, 응답마다 다시 그린다.
/// </summary>
public class MyClubVersusRecordBoxUI : UIBase
{
	[SerializeField] Text	txtTotal;		//!< 종합 전적.
	[SerializeField] Text	txtHistory;		//!< 경기 기록.

	public VersusType versusType { get; private set; }

	public static MyClubVersusRecordBoxUI Open(VersusType type)
	{
		MyClubVersusRecordBoxUI instance = MainUI.ActiveUI<MyClubVersusRecordBoxUI>(UI.MyClubVersusRecordBoxUI, new UIResc("MyClub", "MyClubVersusRecordBoxUI"), 920, true);
		if (null != instance)
		{
			instance.versusType = type;
			instance.Apply();
			Net.GProtocol.OnSend_R_VERSUS_RECORD_TOTAL((byte)type);
			Net.GProtocol.OnSend_R_VERSUS_RECORD_MATCH_HISTORY((byte)type, 1);
		}
		return instance;
	}

	/// <summary>
	/// 기록의 응답이 왔다.
	/// </summary>
	public static void Refresh()
	{
		MyClubVersusRecordBoxUI instance = MainUI.GetUI<MyClubVersusRecordBoxUI>(UI.MyClubVersusRecordBoxUI);
		if (null != instance && instance.isActive)
			instance.Apply();
	}

	void Apply()
	{
		VersusRecord record = Singleton<MyClubManager>.Inst.versus.GetInfo(versusType).record;
		VersusSeasonRecord total = record.teamTotalAllRecords;
		UIUtil.SetText(txtTotal, string.Format("{0} {1}-{2}-{3} ({4})", versusType, total.win, total.draw, total.lose, total.maxSuccessive));

		StringBuilder sb = new StringBuilder();
		foreach (VersusRecentRecord history in record.teamSeasonRecords)
		{
			if (null == history.teamInfo)
				continue;
			if (0 < sb.Length) sb.Append('\n');
			sb.AppendFormat("{0} {1}:{2} {3}", history.teamInfo.team.name, history.teamInfo.awayScore, history.teamInfo.homeScore, history.teamInfo.isWin ? "W" : "L");
		}
		UIUtil.SetText(txtHistory, sb.ToString());
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
