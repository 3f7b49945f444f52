/*
 * Shows a my-club season's rank, its win, draw and lose counts and its win rate, and shows the
 * post-season marker when the season's flag is set.
 */
using UnityEngine;
using UnityEngine.UI;

//==============================================================================
// 마이클럽 시즌 전적 : 순위, 승/무/패, 승률
//==============================================================================
public class UserInfoPlayBoardSeasonUI : UIBase
{
	[SerializeField] private GameObject goPostSeason = null;
	[SerializeField] private Text txtRank = null;
	[SerializeField] private Text txtWin = null;
	[SerializeField] private Text txtDraw = null;
	[SerializeField] private Text txtLose = null;
	[SerializeField] private Text txtWinRate = null;

	//==============================================================================
	public void Apply(UserInfoBoxUI.SetInfo.Season info)
	{
		// A null season returns before any field is set, so the board keeps whatever it showed
		// before.
		if (null == info)
		{
			return;
		}

		// The rate is wins over wins plus losses: 3 wins, 1 draw and 1 loss give 3 / 4, shown as
		// 75%.
		float winRate = info.win == 0 ? 0f : (float)info.win / (float)(info.win + info.lose);

		UIUtil.SetActive(goPostSeason, info.isPostSeason);
		UIUtil.SetText(txtRank, Manage.Utility.GetStringFormat(929118, info.rank));
		UIUtil.SetText(txtWin, info.win.ToString());
		UIUtil.SetText(txtDraw, info.draw.ToString());
		UIUtil.SetText(txtLose, info.lose.ToString());
		UIUtil.SetText(txtWinRate, winRate.ToString("0%"));
	}
}
