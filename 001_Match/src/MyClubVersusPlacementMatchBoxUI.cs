using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// 대전 배치 고사 박스 : 배치 고사의 진행 (치른 경기 / 전체, 승-패-무) 과 경기마다의 결과. 시작하면 다음 배치 경기를 한다.
/// </summary>
public class MyClubVersusPlacementMatchBoxUI : UIBase
{
	[SerializeField] Text	txtRound;		//!< 대전 종류, 치른 경기 / 전체, 승-패-무.
	[SerializeField] Text	txtMatches;		//!< 경기마다 상대 팀과 점수.

	Action onStart;

	public static MyClubVersusPlacementMatchBoxUI Open(VersusType type, Action onStart)
	{
		MyClubVersusPlacementMatchBoxUI instance = MainUI.ActiveUI<MyClubVersusPlacementMatchBoxUI>(UI.MyClubVersusPlacementMatchBoxUI, new UIResc("MyClub", "MyClubVersusPlacementMatchBoxUI"), 920, true);
		if (null != instance)
		{
			instance.onStart = onStart;

			PlacementMatch placement = Singleton<MyClubManager>.Inst.placementMatchRec;
			int w, l, d;
			placement.GetResult(type, out w, out l, out d);
			PlacementMatch.Data[] data = (VersusType.Action == type) ? placement.action : placement.highlight;
			UIUtil.SetText(instance.txtRound, string.Format("{0} {1}/{2} {3}-{4}-{5}", type, placement.GetCurrRound(type), data.Length, w, l, d));

			StringBuilder sb = new StringBuilder();
			foreach (PlacementMatch.Data match in data)
			{
				if (null == match || match.matchNo <= 0)
					continue;
				if (0 < sb.Length) sb.Append('\n');
				sb.AppendFormat("{0}. {1} {2}:{3}", match.matchNo, Manage.Utility.GetTeamNameFromTeamTID(match.opTeamTID), match.awayScore, match.homeScore);
			}
			UIUtil.SetText(instance.txtMatches, sb.ToString());
		}
		return instance;
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 배치 경기 시작.
	/// </summary>
	public void OnClickStart()
	{
		SetActive(false);
		if (null != onStart) onStart();
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
