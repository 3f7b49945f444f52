/*
 * Result view: Init builds the MatchResultUI under go_RootResult once, and Apply fills it from
 * GameData.matchDataMgr. When the away score delta is zero the championship result popup opens;
 * otherwise a message box describes the outcome for the local account, using the custom mode's
 * current match and room info. Clear releases the inner view, and Shuts returns true only when
 * that view's own Shuts does.
 */
using UnityEngine;
using Game;
using Match;
using Championship;
using Manage.Local;

public class ChampionshipCustomMatchResultSceneUI : UIBase
{
    #region SerializeField
        
    [SerializeField] GameObject go_RootResult = null;
    [SerializeField] MatchResultUI go_Prefab = null;

    #endregion

    #region Instance Member Fields

    MatchResultUI uiMatchResult;

    #endregion

    #region Public Fields

    public System.Action onClickOk;

	bool isVaild { get { return (null != uiMatchResult) ? true : false; } }
	ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }

    #endregion

    #region UIBase Methods

    public override void Init()
	{
		base.Init();

		// 결과 화면
		if (null != go_RootResult && !isVaild)
            uiMatchResult = MakeUI<MatchResultUI>(go_RootResult, new UIResc("Match", "MatchResultUI", go_Prefab), true, false);

		if (null != uiMatchResult)
			uiMatchResult.Init();
	}

	public override void Clear()
	{
		if (null != uiMatchResult) {
			uiMatchResult.Clear();
			uiMatchResult = null;
		}

		base.Clear();
	}

	public override bool Shuts()
	{
		if (null != uiMatchResult) {
			if (true == uiMatchResult.Shuts())
				return true;
		}

		return false;
	}

    #endregion

	#region Public Fields

	public void Apply()
	{
		if (null != uiMatchResult)
			uiMatchResult.SetResultChamp(GameData.matchDataMgr);

		if (GameData.matchDataMgr.gameResult.awayDeltaScore == 0) {
			MatchResultChampUI.Open(GameData.matchDataMgr);
		} else {
			ApplyResultMessage(GameData.matchDataMgr.gameResult);
		}
	}

	void ApplyResultMessage(GameResult gameResult)
	{
		var currMatch = champMgr.customMode.currMatch;
		if (currMatch == null)
			return;

		var roundNo = currMatch.roundNo;
		var currRound = Utility.GetRoundof(roundNo, champMgr.customMode.roomInfo.totalRound);
		var nextRound = Utility.GetRoundof(roundNo + 1, champMgr.customMode.roomInfo.totalRound);
		// Defaults to Win; it becomes Lose only when the losing user ID is this account.
		var matchResult = MatchResult.Win;
		if (gameResult.awayDeltaScore == 0)
			matchResult = MatchResult.Draw;
		else if (gameResult.loseUserID == Singleton<UserInfo>.Inst.accountID)
			matchResult = MatchResult.Lose;

		if (matchResult == MatchResult.Win) {
			// The final round is the one whose number equals totalRound and gets its own message;
			// earlier rounds name the current and next round.
			if (currMatch.roundNo == champMgr.customMode.roomInfo.totalRound) {
				MessageBoxUI.Open(MsgType.Ok, 950108);
			} else {
				// The win message also gives the hour and minute at which the room's round timer
				// expires.
				var datetime = champMgr.customMode.roomInfo.roundTimer.expireTime;
				MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950104, Utility.GetChampionshipRoundOfName(currRound), Utility.GetChampionshipRoundOfName(nextRound), datetime.Hour, datetime.Minute));
			}
		} else if (matchResult == MatchResult.Lose) {
            if (currMatch.roundNo == champMgr.customMode.roomInfo.totalRound) {
				MessageBoxUI.Open(MsgType.Ok, 950109);
			} else {
				// A loss before the final names only the next round.
				MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950103, Utility.GetChampionshipRoundOfName(nextRound)));
			}
		}
	}

	public void OnClickOk()
	{
        AppSound.PlayUISound(UIEffectSound.Ok);

		if (onClickOk != null)
			onClickOk();
	}

	#endregion
}
