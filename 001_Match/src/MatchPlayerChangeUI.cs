using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Match;

/// <summary>
/// 선수 교체 UI : 유저가 부른 작전 타임 (Pause, isMyPause) 에 유저 팀의 경기 중 선수 (공격 : 타자와 주자, 수비 : 수비수 아홉) 와 후보를 보이고,
/// 나갈 선수 다음 들어갈 선수 (후보, 수비면 다른 수비수와 자리 바꿈) 를 골라 바꾼다 (changeMgr).
/// </summary>
public class MatchPlayerChangeUI : UIBase, IGameStateUI
{
	[SerializeField] GameObject	go_MainRoot;		//!< 경기 중 선수 목록.
	[SerializeField] Button		btnMainPlayer;		//!< 그 한 줄 (목록이 복사해 씀).
	[SerializeField] GameObject	go_SubRoot;			//!< 후보 (타자, 투수) 목록.
	[SerializeField] Button		btnSubPlayer;		//!< 그 한 줄.
	[SerializeField] Text		text_Out;			//!< 고른 나갈 선수.

	private PlayerChangeData	outData;			//!< 고른 나갈 선수 (null : 아직).

	static MatchChangeManager changeMgr { get { return Match.Instance.changeMgr; } }

	/// <summary>
	/// (타자, 투수 UI 의 작전 타임 버튼) 작전 타임을 부름. 네트워크 게임에서 상대가 부른 작전 타임 중이면 함께 부르고 바로 교체 UI 를 엶.
	/// </summary>
	public static void CallTime()
	{
		if (Match.Instance.gameInfo.isOtherPause)
		{
			Match.Instance.gameInterface.OnChangePlayerMeToo();
			MainUI.GetUI<GamePlaySceneUI>(UI.GamePlayScene).uiPlayerChange.Open();
		}
		else
		{
			Match.Instance.gameInterface.OnChangePlayer();
		}
	}

	/// <summary>
	/// 상대만 부른 작전 타임 (네트워크 게임) : 타자, 투수 UI 가 보이며 작전 타임 버튼으로 함께 부름.
	/// </summary>
	public static bool isOtherTimeOnly { get { return Match.Instance.gameInfo.isOtherPause && false == Match.Instance.gameInfo.isMyPause; } }

	/// <summary>
	/// 타자, 투수 UI 의 작전 타임 버튼 : 교체 UI 가 있는 경기의 Ready2Hit 과 Pause 에서 보임.
	/// </summary>
	public static void ShowCallTime(Button button, GameStateType state)
	{
		UIUtil.SetActive(button, (GameStateType.Ready2Hit == state || GameStateType.Pause == state) && null != MainUI.GetUI<GamePlaySceneUI>(UI.GamePlayScene).uiPlayerChange);
	}

	public void Open()
	{
		SetActive(true);
		outData = null;
		Refresh();
	}

	void Refresh()
	{
		List<PlayerChangeData> mains = new List<PlayerChangeData>(changeMgr.mainPlayers).FindAll(d => d.isValid);
		List<PlayerChangeData> subs = new List<PlayerChangeData>(changeMgr.subBatters);
		subs.AddRange(changeMgr.subPitchers);
		MyClubAuctionRecruitSceneUI.ApplyList(go_MainRoot, btnMainPlayer, mains, GetRowText, OnClickPlayer);
		MyClubAuctionRecruitSceneUI.ApplyList(go_SubRoot, btnSubPlayer, subs, GetRowText, OnClickPlayer);
		UIUtil.SetText(text_Out, null == outData ? string.Empty : GetRowText(outData));
	}

	static string GetRowText(PlayerChangeData data)
	{
		return string.Format("{0} {1}", Manage.Utility.GetPositionNameENG(data.position), data.player.name);
	}

	/// <summary>
	/// 선수 줄 : 먼저 경기 중 선수를 나갈 선수로 고르고, 다음 고른 선수가 그 자리에 들어감 (교체가 안 되면 그대로).
	/// </summary>
	void OnClickPlayer(PlayerChangeData data)
	{
		if (null == outData)
		{
			if (System.Array.IndexOf(changeMgr.mainPlayers, data) >= 0)
				outData = data;
		}
		else
		{
			changeMgr.Change(data.cardTID, outData.cardTID);
			outData = null;
		}
		Refresh();
	}

	/// <summary>
	/// 확인 : 고른 교체를 보냄 (고른 것이 없으면 아무것도 안 함).
	/// </summary>
	public void OnClickOk()
	{
		List<ChangeData> changeDatas;
		if (false == changeMgr.ChangeComplete(out changeDatas))
			return;

		SetActive(false);
		Match.Instance.gameInterface.OnPlayerChange(changeDatas);
	}

	/// <summary>
	/// 취소 : 작전 타임을 거둠.
	/// </summary>
	public void OnClickCancel()
	{
		SetActive(false);
		Match.Instance.gameInterface.OnChangePlayerCancel();
	}

	/// <summary>
	/// 처음부터 : 고른 교체를 모두 버림.
	/// </summary>
	public void OnClickReset()
	{
		changeMgr.Reset();
		Open();
	}

	//------------------------------------------------------------------------
	#region IGameStateUI

	public void OnEnter(GameStateType state)
	{
		if (GameStateType.Pause == state && Match.Instance.gameInfo.isMyPause)
			Open();
		else
			SetActive(false);
	}

	public void OnUpdate(GameStateType state)
	{
	}

	public void OnExit(GameStateType state)
	{
	}

	#endregion
}
