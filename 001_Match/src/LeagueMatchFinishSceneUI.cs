using UnityEngine;
using UnityEngine.UI;

//-- Desc : the user's match played: its score while its end goes to the server
public class LeagueMatchFinishSceneUI : UIBase
{
	[SerializeField] Text text_Score = null;

	public void Apply(Match.GameResult result)
	{
		UIUtil.SetText(text_Score, (null == result) ? string.Empty : string.Format("{0} : {1}", result.awayScore, result.homeScore));
	}
}
