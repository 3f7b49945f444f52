/*
 * Fills one league panel from a single league record: grade icon and name, the row of difficulty
 * toggles, rank, the win/draw/loss summary and the win rate. Apply takes its grade data from
 * LeagueSettingDifficultTBL by the record's league level, and nothing else is read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

//==============================================================================
//==============================================================================
public class UserInfoPlayBoardLeagueInfoUI : UIBase
{
	[SerializeField] private Image imgGrade = null;
	[SerializeField] private Text txtGrade = null;
	[SerializeField] private Toggle[] toggle_Levels = null;
	[SerializeField] private Text txtRank = null;
	[SerializeField] private Text txtWLD = null;
	[SerializeField] private Text txtWinRate = null;

	//==============================================================================
	public override void Init()
	{
		base.Init();
	}

	public override void Clear()
	{
		base.Clear();
	}	
	
	//==============================================================================
	public void Apply(UserInfoBoxUI.SetInfo.League info)
	{
		int rank = info.rank;
		int winValue = info.win;
		int loseValue = info.lose;
		int drawValue = info.draw;
		int allValue = winValue + loseValue + drawValue;
		float winRate = winValue == 0 ? 0f : (float)winValue / (float)(winValue + loseValue);		
		var grade = LeagueSettingDifficultTBL.GetData(info.leagueLevel);

		if(imgGrade != null)
		{
			var atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "LeagueLevelIcon");		
			UIUtil.SetImageWithAtlas(imgGrade, atlas, grade.difficultIconName);
		}	

		if(toggle_Levels != null)
		{
			// Toggles at or past maxLevel are hidden, and the first grade.difficult visible
			// toggles are switched on. For example, difficult 2 with maxLevel 5 turns on toggles 0
			// and 1 and turns off toggles 2 to 4.
			for(int i = 0; i < toggle_Levels.Length ; ++i)
			{
				UIUtil.SetActive(toggle_Levels[i], i < LeagueSettingDifficultTBL.maxLevel);	

				if(i < LeagueSettingDifficultTBL.maxLevel)
					toggle_Levels[i].isOn = i >= grade.difficult ?  false : true;
			}
		}

		UIUtil.SetText(txtGrade, grade.difficultName);
		UIUtil.SetText(txtRank, Manage.Utility.GetStringFormat(929118, rank));
		// The arguments are passed in the order total, wins, draws, losses, so the format string's
		// placeholders must follow that order.
		UIUtil.SetText(txtWLD, Manage.Utility.GetStringFormat(929121, allValue, winValue, drawValue, loseValue));
		UIUtil.SetText(txtWinRate, winRate.ToString("0%"));			
	}
}
