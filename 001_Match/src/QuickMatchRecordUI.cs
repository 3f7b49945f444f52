/*
 * Fills a record popup for one quick-match mode from the manager's match records. It shows the
 * total, win, draw and loss counts, a win rate and the number of stored recent games; the close
 * button and Shuts both just hide it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 퀵매치 전적 팝업 : 모드의 승/무/패, 최근 경기.
/// </summary>
public class QuickMatchRecordUI : UIBase
{
	[SerializeField] Text		txtWLD;			//!< 총 n회 승/무/패.
	[SerializeField] Text		txtWinRate;		//!< 승률.
	[SerializeField] Text		txtHistory;		//!< 최근 경기 수.

	QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }

	/// <summary>
	/// 모드 전적 적용.
	/// </summary>
	public void Apply(QuickMatch.Mode mode)
	{
		QuickMatch.Record[] records = (null != quickMatchMgr.data) ? quickMatchMgr.matchRecord : null;
		// The mode's integer value indexes the record array. A mode outside the array, or no
		// manager data at all, falls back to zero counts.
		QuickMatch.Record record = (null != records && 0 <= (int)mode && (int)mode < records.Length) ? records[(int)mode] : null;

		int winValue = (null == record) ? 0 : record.win;
		int drawValue = (null == record) ? 0 : record.draw;
		int loseValue = (null == record) ? 0 : record.lose;
		// Draws are left out of the rate: 3 wins, 2 draws and 1 loss give 3 / 4 = 0.75, shown as
		// "75%". With no wins the rate is 0 and no division happens.
		float winRate = winValue == 0 ? 0f : (float)winValue / (float)(winValue + loseValue);

		UIUtil.SetText(txtWLD, Manage.Utility.GetStringFormat(929121, winValue + drawValue + loseValue, winValue, drawValue, loseValue));
		UIUtil.SetText(txtWinRate, winRate.ToString("0%"));
		UIUtil.SetText(txtHistory, (null == record || null == record.lstHistory) ? "0" : record.lstHistory.Count.ToString());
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
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}
}
