/*
 * Shows the details of the official championship room chosen in the lobby list and drives its
 * single action button. ChangeContents is called by the list board when the selection changes or
 * refreshes. It fills the labels from the room and from the shared official mode, then derives an
 * InteractionState and relabels the button from it. A click dispatches on that same state, either
 * confirming participation here or raising one of the callbacks the lobby scene assigns. Apply
 * must run before a participation confirmation, because that path reads the list board through
 * parentUI.
 */
using Championship;
using Lorrotix.UI;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipOfficialInteractionBoardUI : UIBase
{
	public enum InteractionState
	{
		None,
		AbleToPartcipate,
		UnableToParticipate,
		JoinPreliminary,
		JoinFinal,
		LineupView
	}

	/// <summary>
	/// Kept between calls; SetState only overwrites it when one of its room checks matches.
	/// </summary>
	private InteractionState interactionState;

	public UILabel text_championshipTitle;

	public UILabel text_RecruitLimitPerson;

	public UILabel text_RecruitRemainTime;

	public UILabel text_LineupCondition;

	public Button button_Interaction;

	public System.Action<RoomInfo> onPopupLineupView;

	public System.Action<RoomInfo> onEnterPreliminaryScene;

	public System.Action<RoomInfo> onEnterFinalScene;

	public System.Action<RoomInfo> onParticipate;

	public RoomInfo roomInfo
	{
		get;
		private set;
	}

	public ChampionshipOfficialLobbySceneUI parentUI
	{
		get;
		private set;
	}

	private OfficialMode officialMgr => Singleton<ChampionshipManager>.Inst.officialMode;

	public void Apply(ChampionshipOfficialLobbySceneUI parentUI)
	{
		this.parentUI = parentUI;
	}

	public void ChangeContents(RoomInfo roomInfo)
	{
		// A null room is ignored, so roomInfo, the labels and the button keep showing the previous
		// room.
		if (roomInfo != null)
		{
			this.roomInfo = roomInfo;
			UIUtil.SetText(text_championshipTitle, roomInfo.roomName);
			UIUtil.SetText(text_RecruitLimitPerson, officialMgr.GetStringPlayerMax());
			UIUtil.SetText(text_LineupCondition, officialMgr.GetLineupConditionString());
			// The remain-time label is filled with the official mode's minimum-player string.
			UIUtil.SetText(text_RecruitRemainTime, officialMgr.GetStringPlayerMin());
			SetState();
			SetInteractionButton();
		}
	}

	private void SetState()
	{
		// The checks run in order and each match overwrites what came before, so the last matching
		// check decides; a room that matches none keeps the state of the previously shown room, or
		// None the first time.
		interactionState = (roomInfo.CheckRoomState(partcipated: true, isMyChamp: false, ChampState.Wait) ? InteractionState.UnableToParticipate : interactionState);
		interactionState = (roomInfo.CheckRoomState(partcipated: false, isMyChamp: false, ChampState.Wait) ? InteractionState.AbleToPartcipate : interactionState);
		interactionState = (roomInfo.CheckRoomState(partcipated: true, isMyChamp: true, ChampState.Wait) ? InteractionState.LineupView : interactionState);
		interactionState = (roomInfo.CheckRoomState(partcipated: true, isMyChamp: true, ChampState.Preliminary) ? InteractionState.JoinPreliminary : interactionState);
		interactionState = (roomInfo.CheckRoomState(partcipated: true, isMyChamp: false, ChampState.Preliminary) ? InteractionState.JoinPreliminary : interactionState);
		interactionState = (roomInfo.CheckRoomState(partcipated: false, isMyChamp: false, ChampState.Preliminary) ? InteractionState.JoinPreliminary : interactionState);
		interactionState = (roomInfo.CheckRoomState(partcipated: true, isMyChamp: true, ChampState.Final) ? InteractionState.JoinFinal : interactionState);
		interactionState = (roomInfo.CheckRoomState(partcipated: true, isMyChamp: false, ChampState.Final) ? InteractionState.JoinFinal : interactionState);
		interactionState = (roomInfo.CheckRoomState(partcipated: false, isMyChamp: false, ChampState.Final) ? InteractionState.JoinFinal : interactionState);
	}

	private void SetInteractionButton()
	{
		// Starts as the literal "null", which stays as the button name for None or any state not
		// listed below.
		string txt = "null";
		switch (interactionState)
		{
		// Both participation states share one label; OnClickInteractionButton tells them apart.
		case InteractionState.AbleToPartcipate:
		case InteractionState.UnableToParticipate:
			txt = "대회 참여";
			break;
		case InteractionState.JoinPreliminary:
			txt = "예선 입장";
			break;
		case InteractionState.JoinFinal:
			txt = "본선 입장";
			break;
		case InteractionState.LineupView:
			txt = "라인업 설정";
			break;
		}
		UIUtil.SetButtonName(button_Interaction, txt);
	}

	public void OnParticipate()
	{
		// Participation goes through an OK/Cancel confirmation, and only OK continues.
		MessageBoxUI.Open(MsgType.OkCancel, delegate(MsgID id)
		{
			if (id == MsgID.Ok)
			{
				// Reads the list board's current selection rather than this.roomInfo; the two
				// agree because the list board passes its selection into ChangeContents.
				if (parentUI.listBoardUI.selectListItemUI.roomInfo != null)
				{
					if (onParticipate != null)
					{
						onParticipate.Invoke(parentUI.listBoardUI.selectListItemUI.roomInfo);
					}
					// After the callback, a success box opens and the lobby refreshes, which
					// re-applies the list items and calls ChangeContents again, so the state and
					// button are recomputed.
					MessageBoxUI.Open(MsgType.Ok, "오피셜 대회에 참여하였습니다");
					parentUI.Refresh();
				}
			}
		}, "해당 오피셜 대회에 참여하시겠습니까?");
	}

	public void OnClickInteractionButton()
	{
		// Nothing happens until ChangeContents has stored a room.
		if (roomInfo != null)
		{
			switch (interactionState)
			{
			case InteractionState.AbleToPartcipate:
				OnParticipate();
				break;
			case InteractionState.UnableToParticipate:
				MessageBoxUI.Open(MsgType.Ok, "이미 다른 대회에 참가하여 대회에 참여할 수 없습니다.");
				break;
			case InteractionState.JoinPreliminary:
				onEnterPreliminaryScene?.Invoke(roomInfo);
				break;
			case InteractionState.JoinFinal:
				onEnterFinalScene?.Invoke(roomInfo);
				break;
			case InteractionState.LineupView:
				onPopupLineupView?.Invoke(roomInfo);
				break;
			}
		}
	}
}
