/*
 * Draws the custom championship room panel: room info, member list, menu buttons, and the join,
 * force-start and match-start buttons. Everything is drawn from ChampionshipManager.customMode
 * state, and clicks are reported through public Action properties that the scene assigns. Init
 * sets up the slot strings and child UIs. Apply and Refresh both redraw everything; Apply also
 * resets the join-expiry latch, and Refresh also updates the timer. Update runs every frame: it
 * advances the timer display, and it does a full Refresh once when the join block timer first
 * expires and whenever customMode.UpdatePlayState reports a change.
 */
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Manage;
using Utility = Manage.Utility;
using Unit;

public class ChampionshipCustomRoomSceneUI : UIBase
{
	[SerializeField]
	private UnitStringUI		unit_Strings;
	[SerializeField]
	private ChampionshipCustomRoomUI	ui_RoomInfo;
	[SerializeField]
	private ChampionshipCustomUserUI	ui_RoomMembers;

	[SerializeField]
	private Button				button_Lineup;

	[SerializeField]
	private Button				button_Schedule;

	[SerializeField]
	private Button				button_Reward;

	[SerializeField]
	private Button				button_Rule;

	[SerializeField]
	private Button				button_CheatTool;

	[SerializeField]
	private UIButton			button_JoinRoom;

	[SerializeField]
	private UILabel				text_JoinRoom;

	[SerializeField]
	private GameObject			go_FeeTypeGroup;

	[SerializeField]
	private UISprite			image_Gold;

	[SerializeField]
	private UISprite			image_Cash;

	[SerializeField]
	private RectTransform		rt_LayoutGrid;

	[SerializeField]
	private UIButton			button_ForceStart;

	[SerializeField]
	private UIButton			button_MatchStart;

	[SerializeField]
	private UILabel				text_MatchStart;

	/// <summary>
	/// This stays false from Init until OnLoadCompleteRoster runs. The lineup button is enabled
	/// only when the user has joined and this is true.
	/// </summary>
	private bool isLoadRoster;

	private int	curPageNo = 1;
	private int curUserIdx;

	private int maxPageNo = 1;

	/// <summary>
	/// Latch that makes Update refresh only on the frame the join block timer turns expired. Apply
	/// sets it from the timer, so an already-expired timer causes no extra refresh.
	/// </summary>
	private bool isJoinExpire = false;

	/// <summary>
	/// 유저 입장 대회방
	/// 대회방 가입 클릭시
	/// </summary>
	public System.Action<int> onJoinMember { get; set; }

	/// <summary>
	/// 보상 상세보기
	/// </summary>
	public System.Action onDetailRewardPopup { get; set; }

	/// <summary>
	/// 선발 라인업 팝업
	/// </summary>
	public System.Action onLineupPopup	 { get; set; }

	/// <summary>
	/// 대진표
	/// </summary>
	public System.Action onSchedule { get; set; }

	/// <summary>
	/// 유저초대
	/// </summary>
	public System.Action onUserInvite { get; set; }

	public System.Action onCheatTool { get; set; }

	/// <summary>
	/// 유저 상세보기
	/// </summary>
	public System.Action<int, int> onUserDetail { get; set; }

	/// <summary>
	/// 경기 시작하기
	/// </summary>	
	public System.Action<bool> onMatchStart { get; set; }

	/// <summary>
	/// 규칙 보기
	/// </summary>
	public System.Action onRuleView { get; set; }

	/// <summary>
	/// 강제시작
	/// </summary>
	public System.Action onForceStart { get; set; }


	private EventModeManager eventModeMgr 
	{ 
		get { return Singleton<EventModeManager>.Inst; }
	}


	private ChampionshipManager champMgr 
	{ 
		get { return Singleton<ChampionshipManager>.Inst; }
	}
	

	public override void Init()
	{
		base.Init();
		InitString();

		this.isLoadRoster = false;

		if (null != this.ui_RoomInfo)
			this.ui_RoomInfo.Init();

		if (null != this.ui_RoomMembers)
		{
			this.ui_RoomMembers.Init();
			// Detail clicks from the member list go through OnUserDetail to the scene's
			// onUserDetail.
			this.ui_RoomMembers.onUserDetail = OnUserDetail;
		}
	}


	private void Update()
	{
		RefreshTimer();

		if (isJoinExpire == false)
		{
			if (champMgr.customMode.roomInfo.joinBlockTimer.isExpire == true)
			{
				isJoinExpire = true;
				Refresh();
			}
		}

		// This can run in the same frame as the expiry refresh, which gives two full refreshes.
		if (champMgr.customMode.UpdatePlayState() == true)
			Refresh();
	}


	/// <summary>
	/// Data Model Bind
	/// </summary>
	public void Apply()
	{
		// Apply does this and Refresh does not, so only Apply re-arms the expiry refresh in
		// Update.
		isJoinExpire = champMgr.customMode.roomInfo.joinBlockTimer.isExpire;
		if (null != ui_RoomInfo)
		{
			ui_RoomInfo.Apply();
		}

		if (null != ui_RoomMembers)
		{
			ui_RoomMembers.Refresh();
		}

		ShowPopups();

		RefreshMenuButton();
		RefreshGameButton();
	}


	/// <summary>
	/// Refresh UI
	/// </summary>
	public void Refresh()
	{
		if (null != ui_RoomInfo)
		{
			ui_RoomInfo.Apply();
		}

		if (null != ui_RoomMembers)
		{
			ui_RoomMembers.Refresh();
		}

		ShowPopups();

		RefreshMenuButton();
		RefreshGameButton();
		RefreshTimer();
	}


	//-----------------------------------[ Init ]-----------------------------------//
	private void InitString()
	{
		// Each Slot value, cast to int, is the index into unit_Strings.
		UnitStringUI.Set(this.unit_Strings, (int)Slot.EmptyUser, 950035); // 빈 슬롯
		UnitStringUI.Set(this.unit_Strings, (int)Slot.LeaderUser, 950036); // 방장
		UnitStringUI.Set(this.unit_Strings, (int)Slot.InviteUser, 950037); // 초대하기
		UnitStringUI.Set(this.unit_Strings, (int)Slot.ObserverUser, 950081); // 관전자
		UnitStringUI.Set(this.unit_Strings, (int)Slot.ReadyUser, 950134); // 레디
	}


	//-----------------------------------[ Refresh ]-----------------------------------//
	// 메뉴 버튼 셋팅
	private void RefreshMenuButton()
	{
		bool isJoinRoom = champMgr.customMode.isJoinRoom;
		UIUtil.SetButtonEnabled(button_Lineup,		isJoinRoom && this.isLoadRoster);
		// Schedule needs customMode.isPlaying, whereas RefreshGameButton checks
		// roomInfo.isPlaying.
		UIUtil.SetButtonEnabled(button_Schedule,	isJoinRoom && champMgr.customMode.isPlaying && true);
		UIUtil.SetButtonEnabled(button_Reward,		true);
		UIUtil.SetButtonEnabled(button_Rule,		true);
		// The cheat tool button is hidden on every refresh.
		UIUtil.SetActive(button_CheatTool, false);
	}


	// 게임시작 버튼 셋팅
	private void RefreshGameButton()
	{
		bool isJoinRoom = champMgr.customMode.isJoinRoom;
		bool isPlaying = champMgr.customMode.roomInfo.isPlaying && true;
		bool isManager = champMgr.customMode.roomInfo.IsManager(Singleton<UserInfo>.Inst.accountID);

		// Example: with minMemberCount 4, three members give false and four give true.
		bool isMatchUserEnough = (champMgr.customMode.roomInfo.minMemberCount <= champMgr.customMode.roomInfo.memberCount);
		// Before play starts, the join button is shown only to users who are neither joined nor
		// the manager. Match start is hidden.
		if (isPlaying == false)
		{
			// 대회시작 버튼
			UIUtil.SetActive(button_JoinRoom, ((isJoinRoom == false && isManager == false) ? true : false));

			// 방장, 아니고 유저
			if (isJoinRoom == false && isManager == false)
			{
				int money = champMgr.customMode.roomInfo.joinFee;
				MoneyType moneyType = champMgr.customMode.roomInfo.joinFeeType;
				// A fee of zero or less counts as free and hides the gold and cash icons.
				if (money <= 0)
				{
					//비용
					UIUtil.SetText(text_JoinRoom, 950115);	//	무료
					UIUtil.SetActive(go_FeeTypeGroup, false);
				}
				else
				{
					UIUtil.SetText(text_JoinRoom, 950031, Utility.GetNumberString(money));	//	비용
					UIUtil.SetActive(go_FeeTypeGroup,	true);
					UIUtil.SetActive(image_Gold,		moneyType == MoneyType.Gold);
					UIUtil.SetActive(image_Cash,		moneyType == MoneyType.Cash);
				}

				//버튼 사용가능 상태
				UIUtil.SetButtonEnabled(this.button_JoinRoom, champMgr.customMode.isJoinRoom == false);
				// The layout is rebuilt in the same frame so the grid resizes right after the fee
				// group is toggled.
				LayoutRebuilder.ForceRebuildLayoutImmediate(rt_LayoutGrid);
			}

			// Only the manager sees force start, and it is enabled only once enough members have
			// joined.
			UIUtil.SetActive(button_ForceStart, (isManager == true) ? true : false);
			if (isManager == true)
				UIUtil.SetButtonEnabled(button_ForceStart, (isMatchUserEnough == true) ? true : false);

			UIUtil.SetActive(button_MatchStart, false);
		}
		else
		{
			// During play, a user who has not joined sees none of the three buttons.
			if (isJoinRoom == false)
			{
				UIUtil.SetActive(button_JoinRoom, false);
				UIUtil.SetActive(button_ForceStart, false);
				UIUtil.SetActive(button_MatchStart, false);
				return;
			}

			// 경기시작 버튼
			UIUtil.SetActive(button_JoinRoom, false);	//대회시작 버튼
			UIUtil.SetActive(button_ForceStart, false);	//강제시작 버튼
			UIUtil.SetActive(button_MatchStart, (isJoinRoom == true) ? true : false);

			int curRoundNo = champMgr.customMode.curRoundNo;

			// 다음 라운드가 시작될때까지 대기
			if (champMgr.customMode.userInfo.roundNo < curRoundNo)
			{
				int nextRoundOf = Championship.Utility.GetRoundof(champMgr.customMode.userInfo.roundNo + 1, champMgr.customMode.roomInfo.totalRound);
				UIUtil.SetText(text_MatchStart, 950079, Championship.Utility.GetChampionshipRoundOfName(nextRoundOf));
				UIUtil.SetButtonEnabled(button_MatchStart, false);
				return;
			}

			int userRoundNo = champMgr.customMode.userInfo.roundNo;
			int userSeedNo = (champMgr.customMode.userInfo == null) ? 0 : champMgr.customMode.userInfo.seedNo;
			Championship.RoundMatch match = champMgr.customMode.schedule.FindUserMatch(userSeedNo, curRoundNo);

			// 결승 종료
			if (userRoundNo < curRoundNo || match == null)
			{
				UIUtil.SetText(text_MatchStart, 950067, Championship.Utility.GetChampionshipRoundOfName(champMgr.customMode.curRoundOf));
				UIUtil.SetButtonEnabled(button_MatchStart, false);
				return;
			}

			switch (match.matchState)
			{
				case Championship.MatchState.Wait:
					switch (match.playState)
					{
						//-- 이어하기 대기
						case Championship.PlayState.ReadyPlay:
							// Once ready, the label changes and the button is disabled, so the
							// user cannot press again.
							if (champMgr.customMode.userInfo.isReady == true)
								UIUtil.SetText(text_MatchStart, 950107);
							else
								UIUtil.SetText(text_MatchStart, 950069, Championship.Utility.GetChampionshipRoundOfName(champMgr.customMode.curRoundOf));
							UIUtil.SetButtonEnabled(button_MatchStart, !champMgr.customMode.userInfo.isReady);
							break;

						//-- 단판
						case Championship.PlayState.SinglePlay:
							UIUtil.SetText(text_MatchStart, 950032, Championship.Utility.GetChampionshipRoundOfName(champMgr.customMode.curRoundOf));
							UIUtil.SetButtonEnabled(button_MatchStart, true);
							break;

						// 이어하기 error
						case Championship.PlayState.BlockPlay:
							UIUtil.SetText(text_MatchStart, 950067, Championship.Utility.GetChampionshipRoundOfName(champMgr.customMode.curRoundOf));
							UIUtil.SetButtonEnabled(button_MatchStart, false);
							break;
					}
					break;

				case Championship.MatchState.Playing:
					UIUtil.SetText(text_MatchStart, 950033, Championship.Utility.GetChampionshipRoundOfName(champMgr.customMode.curRoundOf));
					UIUtil.SetButtonEnabled(button_MatchStart, true);
					break;

				case Championship.MatchState.End:
					// Example: with user round 3 and current round 3, the label waits for round
					// 4's round-of. Only a user round above the current one shows the "own match
					// ended" text.
					if (champMgr.customMode.userInfo.roundNo <= champMgr.customMode.curRoundNo)
					{
						int nextRoundOf = Championship.Utility.GetRoundof(champMgr.customMode.userInfo.roundNo + 1, champMgr.customMode.roomInfo.totalRound);
						UIUtil.SetText(text_MatchStart, 950079, Championship.Utility.GetChampionshipRoundOfName(nextRoundOf));
						UIUtil.SetButtonEnabled(button_MatchStart, false);
					}
					else
					{
						//내 경기가 종료
						UIUtil.SetText(text_MatchStart, 950045, Championship.Utility.GetChampionshipRoundOfName(champMgr.customMode.curRoundOf));
						UIUtil.SetButtonEnabled(button_MatchStart, false);
					}
					break;
			}
		}
	}


	// 타이머 리프레쉬
	private void RefreshTimer()
	{
		if (null != this.ui_RoomInfo)
			this.ui_RoomInfo.RefreshTimer();
	}


	// 팝업 Show
	private void ShowPopups()
	{
		// Only joined users see these popups. The round-update message takes priority and clears
		// its setting, so it shows once per update.
		if (champMgr.customMode.isJoinRoom == false)
			return;

		// 라운드 업데이트
		if (GameSetting.isChampRoundUpdate == true)
		{
			GameSetting.UpdateSetting(SettingType.ChampRoundUpdate, false);
			MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950113, Championship.Utility.GetChampionshipRoundOfName(champMgr.customMode.curRoundOf)));
			return;
		}

		// 1라운드에서만...
		if (1 < champMgr.customMode.curRoundNo)
			return;

		Championship.RoundMatch match = champMgr.customMode.schedule.FindUserMatch(champMgr.customMode.userInfo.seedNo, 1);
		if (match == null)
			return;

		// 부전승은 시드들에게만 표시되는데 시드 수만큼 알람창을 띄우기에 1라운드 한번만 띄운다
		if (match.isMatchEnd == true && GameSetting.isChampUnearnedWin == false && champMgr.customMode.memberList.FindBySeedNo(match.botSeedNo) == null)
		{
			GameSetting.UpdateSetting(SettingType.ChampUnearnedWin, true);
			int curRoundOf = champMgr.customMode.curRoundOf;
			int nextRoundOf = Championship.Utility.GetRoundof(2, champMgr.customMode.roomInfo.totalRound);
			System.DateTime nextRoundTime = champMgr.customMode.roomInfo.roundTimer.expireTime;
			// Shows the hour and minute when the round timer expires.
			MessageBoxUI.Open(MsgType.Ok, Manage.Utility.GetStringFormat(950102, Championship.Utility.GetChampionshipRoundOfName(curRoundOf), Championship.Utility.GetChampionshipRoundOfName(nextRoundOf), nextRoundTime.Hour, nextRoundTime.Minute));
		}
	}


	//-----------------------------------[ UIEvent ]-----------------------------------//
	public void OnLoadCompleteRoster()
	{
		// Only the buttons are redrawn here; room info and members are left as they are.
		this.isLoadRoster = true;

		RefreshMenuButton();
		RefreshGameButton();
	}


	//-----------------------------------[ Delegate ]-----------------------------------//
	void OnJoinMember(int roomID)
	{
		// Every forwarder here does nothing when its callback is unset.
		if (null != onJoinMember) onJoinMember(roomID);
	}


	void OnMatchStart(bool isReady)
	{
		if (null != onMatchStart) onMatchStart(isReady);
	}


	void OnUserDetail(int accountID, int divisionNo)
	{
		if (null != onUserDetail) onUserDetail(accountID, divisionNo);
	}


	public void OnOKSound()
	{
		//강제 사운드
		AppSound.PlayUISound(UIEffectSound.Ok, true, 0f, 0f);
	}


	//-----------------------------------[ UI Event ]-----------------------------------//
	public void OnClickLineup()
	{
		if (null != onLineupPopup)
			onLineupPopup();
	}


	public void OnClickDetailReward()
	{
		if (null != onDetailRewardPopup) onDetailRewardPopup();
	}


	public void OnClickSchedule()
	{
		if (null != onSchedule) onSchedule();
	}


	public void OnClickUserInvite()
	{
		if (null != onUserInvite) onUserInvite();
	}


	public void OnClickRule()
	{
		if (this.onRuleView != null) this.onRuleView();
	}


	/// <summary>
	/// 대회방 가입
	/// </summary>
	public void OnClickJoinRoom()
	{
		if (null != onJoinMember)
			onJoinMember(champMgr.customMode.roomID);
	}

	/// <summary>
	/// 강제시작
	/// </summary>
	public void OnClickForceStart()
	{
		if (onForceStart != null)
			onForceStart();
	}


	/// <summary>
	/// 경기시작하기
	/// </summary>
	public void OnClickMatchStart()
	{
		if (onMatchStart != null)
			onMatchStart(!this.champMgr.customMode.userInfo.isReady);
	}

	public void OnClickCheatTool()
	{
		if (onCheatTool != null)
			onCheatTool();
	}

	//-- the strings of unit_Strings, by the state of a member slot
	public enum Slot
	{
		/// <summary>
		/// InitString uses these values, in declaration order, as the string indices. Inserting a
		/// member would shift every later index.
		/// </summary>
		EmptyUser,		//!< 빈 슬롯
		LeaderUser,		//!< 방장
		InviteUser,		//!< 초대하기
		ObserverUser,	//!< 관전자
		ReadyUser,		//!< 레디
	}
}
