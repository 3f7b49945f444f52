using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// 대전 상대 보기 박스 : 대전 유저 순위 (순위. 이름 포인트) 와 내 순위.
/// </summary>
public class MyClubVersusUserRankBoxUI : UIBase
{
	[SerializeField] Text	txtMyRank;		//!< 내 순위 (포인트).
	[SerializeField] Text	txtRankers;		//!< 유저 순위.

	public static MyClubVersusUserRankBoxUI Open(List<VersusMatchTeam> rankers, int myRanking, int myPoint)
	{
		MyClubVersusUserRankBoxUI instance = MainUI.ActiveUI<MyClubVersusUserRankBoxUI>(UI.MyClubVersusUserRankBoxUI, new UIResc("MyClub", "MyClubVersusUserRankBoxUI"), 920, true);
		if (null != instance)
		{
			UIUtil.SetText(instance.txtMyRank, string.Format("#{0} ({1})", myRanking, myPoint));

			StringBuilder sb = new StringBuilder();
			foreach (VersusMatchTeam team in rankers)
			{
				if (0 < sb.Length) sb.Append('\n');
				sb.AppendFormat("{0}. {1} {2}", team.rank.rank, team.name, team.rank.winPoint);
			}
			UIUtil.SetText(instance.txtRankers, sb.ToString());
		}
		return instance;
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
