using UnityEngine;
using UnityEngine.UI;
using Match;

/// <summary>
/// 구장 전광판 : 스타디움 오브젝트에 붙는 전광판 (이닝, 점수, 안타, 볼/스트라이크/아웃, 타자와 투수 이름).
/// The display prefab comes from StadiumData.display.displayPath; it shows the state of the match on every state.
/// </summary>
public class StadiumDisplay : UIBase, IGameStateUI
{
	[SerializeField] Text inningText;			//!< inning and top/bottom
	[SerializeField] Text awayScoreText;
	[SerializeField] Text homeScoreText;
	[SerializeField] Text awayHitsText;			//!< the H column of the board
	[SerializeField] Text homeHitsText;
	[SerializeField] Text ballCountText;
	[SerializeField] Text strikeCountText;
	[SerializeField] Text outCountText;
	[SerializeField] Text batterNameText;		//!< the batter at bat
	[SerializeField] Text pitcherNameText;		//!< the pitcher on the mound

	void Refresh()
	{
		GameManager gameMgr = Match.Instance.gameMgr;
		if (null == gameMgr || null == gameMgr.gameInfo)
			return;

		GameInfo info = gameMgr.gameInfo;
		SetText(inningText, string.Format("{0}{1}", info.inning, info.inningType == InningType.Top ? "▲" : "▼"));
		SetText(awayScoreText, info.awayScore.ToString());
		SetText(homeScoreText, info.homeScore.ToString());
		SetText(awayHitsText, info.gameScore.awayRecord.hits.ToString());
		SetText(homeHitsText, info.gameScore.homeRecord.hits.ToString());
		SetText(ballCountText, info.ballCount.ToString());
		SetText(strikeCountText, info.strikeCount.ToString());
		SetText(outCountText, info.outCount.ToString());

		Match.Team attackTeam = gameMgr.attackTeam;
		Match.Player batter = (null == attackTeam) ? null : attackTeam.curBatter;
		SetText(batterNameText, (null == batter) ? string.Empty : batter.name);
		Match.Player pitcher = (null == gameMgr.defenseTeam) ? null : gameMgr.defenseTeam.pitcher;
		SetText(pitcherNameText, (null == pitcher) ? string.Empty : pitcher.name);
	}

	static void SetText(Text text, string value)
	{
		if (null != text)
			text.text = value;
	}

	//------------------------------------------------------------------------
	#region IGameStateUI

	public void OnEnter(GameStateType state)
	{
		SetActive(true);		// the board is on all through the match
		Refresh();
	}

	public void OnUpdate(GameStateType state)
	{
		Refresh();
	}

	public void OnExit(GameStateType state)
	{
	}

	#endregion
}
