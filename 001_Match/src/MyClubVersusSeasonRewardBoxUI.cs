using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 대전 시즌 보상 박스 : 끝난 대전 시즌의 순위와 새 순위 / 포인트, 부문 순위 (삼진, 홈런, 연승), 받은 보상.
/// </summary>
public class MyClubVersusSeasonRewardBoxUI : UIBase
{
	[SerializeField] Text	txtRank;		//!< 시즌 순위, 새 순위 (포인트).
	[SerializeField] Text	txtRecord;		//!< 부문 순위.
	[SerializeField] Text	txtReward;		//!< 보상 (아이템 x 개수).

	public static MyClubVersusSeasonRewardBoxUI Open(Net.MyClubVersusSeasonReward reward)
	{
		MyClubVersusSeasonRewardBoxUI instance = MainUI.ActiveUI<MyClubVersusSeasonRewardBoxUI>(UI.MyClubVersusSeasonRewardBoxUI, new UIResc("MyClub", "MyClubVersusSeasonRewardBoxUI"), 920, true);
		if (null != instance)
		{
			UIUtil.SetText(instance.txtRank, string.Format("{0} {1} #{2} -> #{3} ({4})", reward.type, reward.seasonIdx, reward.rank, reward.newRank, reward.newRankPoint));
			UIUtil.SetText(instance.txtRecord, string.Format("SO {0} (#{1}) HR {2} (#{3}) W {4} (#{5})", reward.strikeOutCount, reward.strikeOutRank, reward.homerunCount, reward.homerunRank, reward.succesiveCount, reward.succesiveRank));

			StringBuilder sb = new StringBuilder();
			foreach (ItemUnit item in reward.lstReward)
			{
				if (0 < sb.Length) sb.Append('\n');
				sb.AppendFormat("{0} x{1}", item.itemTID, item.itemCount);
			}
			UIUtil.SetText(instance.txtReward, sb.ToString());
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
