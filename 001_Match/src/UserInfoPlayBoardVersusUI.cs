/*
 * Shows a my-club versus record's win, draw and lose counts, and its win rate both as text and as
 * a slider.
 */
using UnityEngine;
using UnityEngine.UI;

//==============================================================================
// 마이클럽 대전 (액션 / 하이라이트) 전적 : 승/무/패, 승률
//==============================================================================
public class UserInfoPlayBoardVersusUI : UIBase
{
	[SerializeField] private Text txtWin = null;
	[SerializeField] private Text txtDraw = null;
	[SerializeField] private Text txtLose = null;
	[SerializeField] private Text txtWinRate = null;
	[SerializeField] private Slider sliderWinRate = null;

	//==============================================================================
	public void Apply(MyClub.VersusInfo info)
	{
		// A null info, or a null record inside it, shows zeros in every field.
		int winValue = (null == info || null == info.record) ? 0 : info.record.winCount;
		int drawValue = (null == info || null == info.record) ? 0 : info.record.drawCount;
		int loseValue = (null == info || null == info.record) ? 0 : info.record.loseCount;
		// Draws are left out of the rate: 4 wins, 3 draws and 1 loss give 4 / 5 = 0.8, so the text
		// reads 80% and the slider sits at 0.8.
		float winRate = winValue == 0 ? 0f : (float)winValue / (float)(winValue + loseValue);

		UIUtil.SetText(txtWin, winValue.ToString());
		UIUtil.SetText(txtDraw, drawValue.ToString());
		UIUtil.SetText(txtLose, loseValue.ToString());
		UIUtil.SetText(txtWinRate, winRate.ToString("0%"));
		UIUtil.SetSlider(sliderWinRate, winRate);
	}
}
