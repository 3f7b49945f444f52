/*
 * Shows one quick match record as total, win, draw and lose counts, three bars and a win rate. A
 * null record is shown as all zeros.
 */
using UnityEngine;
using UnityEngine.UI;

//==============================================================================
// 퀵매치 상대별 전적 : 총 n회 승/무/패 (그래프), 승률
//==============================================================================
public class UserInfoPlayBoardRecordUI : UIBase
{
	[SerializeField] private Text txtWLD = null;
	[SerializeField] private Text txtWin = null;
	[SerializeField] private Text txtDraw = null;
	[SerializeField] private Text txtLose = null;
	[SerializeField] private Slider sliderWin = null;
	[SerializeField] private Slider sliderDraw = null;
	[SerializeField] private Slider sliderLose = null;
	[SerializeField] private Text txtWinRate = null;

	//==============================================================================
	public void Apply(QuickMatch.Record record)
	{
		int winValue = (null == record) ? 0 : record.win;
		int drawValue = (null == record) ? 0 : record.draw;
		int loseValue = (null == record) ? 0 : record.lose;
		int allValue = winValue + drawValue + loseValue;
		// Draws are left out of the rate: 6 wins, 2 draws and 2 losses give 6 / 8 = 0.75, which
		// the "0%" format shows as 75%. With no wins the rate is 0 and nothing is divided.
		float winRate = winValue == 0 ? 0f : (float)winValue / (float)(winValue + loseValue);

		UIUtil.SetText(txtWLD, Manage.Utility.GetStringFormat(929121, allValue, winValue, drawValue, loseValue));
		UIUtil.SetText(txtWin, winValue.ToString());
		UIUtil.SetText(txtDraw, drawValue.ToString());
		UIUtil.SetText(txtLose, loseValue.ToString());
		// Each bar is its share of all games, so 6/2/2 gives 0.6, 0.2 and 0.2, which add up to 1.
		// With no games all three bars stay at 0.
		UIUtil.SetSlider(sliderWin, allValue == 0 ? 0f : (float)winValue / allValue);
		UIUtil.SetSlider(sliderDraw, allValue == 0 ? 0f : (float)drawValue / allValue);
		UIUtil.SetSlider(sliderLose, allValue == 0 ? 0f : (float)loseValue / allValue);
		UIUtil.SetText(txtWinRate, winRate.ToString("0%"));
	}
}
