using UnityEngine;
using UnityEngine.UI;
using Match;

/// <summary>
/// 경기진행 UI : 경기 진행 중 안내 UI 들 (하단 안내, 캐스터, 라인업, 타자 등장, 득점, 하이라이트 이닝) 을 묶어 상태를 전달.
/// 관전 / 조작 / 하이라이트, 카메라, 자동 컨택, 이모티콘 버튼.
/// </summary>
public class MatchGamePlayUI : UIBase, IGameStateUI
{
	[SerializeField]
	private GameBottomUI			uiBottom;			//!< 하단 안내.
	[SerializeField]
	private GameCasterInfoUI		uiCasterInfo;		//!< 캐스터 정보.
	[SerializeField]
	private GameDefLineupUI			uiDefLineup;		//!< 수비 라인업.
	[SerializeField]
	private GameBatterAdmissionUI	uiBatterAdmission;	//!< 타자 등장.
	[SerializeField]
	private GameGetScoreUI			uiGetScore;			//!< 득점.
	[SerializeField]
	private GameHighlightInningUI	uiHighlightInning;	//!< 하이라이트 이닝.
	[SerializeField]
	private Button					button_ViewMode;	//!< 관전 (유저 팀을 AI 에게).
	[SerializeField]
	private Button					button_ManualMode;	//!< 조작 (다시 유저가).
	[SerializeField]
	private Button					button_HighlightMode;	//!< 하이라이트로 넘김.
	[SerializeField]
	private Button					button_Emoticon;	//!< 이모티콘 보내기.
	[SerializeField]
	private Text					text_Emoticon;		//!< 상대 이모티콘.

	/// <summary>
	/// 하단 안내 UI.
	/// </summary>
	public GameBottomUI bottomUI { get { return uiBottom; } }

	IGameStateUI[] gsUIs
	{
		get { return new IGameStateUI[] { uiBottom, uiCasterInfo, uiDefLineup, uiBatterAdmission, uiGetScore, uiHighlightInning }; }
	}

	/// <summary>
	/// 관전 / 하이라이트 (조작 중), 조작 (관전, 하이라이트 중), 이모티콘 (네트워크 게임) : 그 호출이 통하는 모듈에서만 보임.
	/// </summary>
	void ShowButtons()
	{
		GameManager gameMgr = Match.Instance.gameMgr;
		PlayModuleType module = gameMgr.gameModuleUI.moduleType;
		bool isPlay = PlayModuleType.SinglePlay == module || PlayModuleType.NetPlay == module;
		bool isWatch = PlayModuleType.SingleView == module || PlayModuleType.NetView == module
			|| PlayModuleType.SingleHighlight == module || PlayModuleType.NetHighlight == module;
		button_ViewMode.gameObject.SetActive(isPlay);
		button_HighlightMode.gameObject.SetActive(isPlay);
		button_ManualMode.gameObject.SetActive(isWatch);
		button_Emoticon.gameObject.SetActive(gameMgr.isNetworkGame);
	}

	/// <summary>관전 : 유저 팀을 AI 에게 맡김.</summary>
	public void OnClickViewMode()		{ Match.Instance.gameInterface.OnViewMode(); }
	/// <summary>조작 : 유저가 다시 맡음.</summary>
	public void OnClickManualMode()		{ Match.Instance.gameInterface.OnManualMode(); }
	/// <summary>하이라이트 : 다음 이닝부터 하이라이트로 넘김.</summary>
	public void OnClickHighlightMode()	{ Match.Instance.gameInterface.OnHighlightMode(); }
	/// <summary>카메라 : 다음 카메라로.</summary>
	public void OnClickViewCam()		{ Match.Instance.gameInterface.OnViewCamChange(); }
	/// <summary>자동 컨택 : 자동 추적 설정을 켜고 끔.</summary>
	public void OnClickAutoContact()	{ Match.Instance.gameInterface.OnAutoContact(); }

	/// <summary>
	/// 이모티콘 보내기 : 공격팀이 보내는지 함께.
	/// </summary>
	public void OnClickEmoticon(int emoticonID)
	{
		Match.Instance.matchProtocol.OnSend_N_MATCH_EMOTICON(emoticonID, Match.Instance.attackTeam.isMyTeam);
	}

	/// <summary>
	/// 상대 이모티콘 (ID, 공격팀 여부) : 설정 (상대방 이모티콘 사용) 이 켜져 있을 때만 보임.
	/// </summary>
	public void OnShowEmoticon(object[] args)
	{
		if (GameSetting.GetSetting_Bool(SettingType.EmoticonOnOff))
			text_Emoticon.text = string.Format("Emoticon {0}", args[0]);
	}

	//------------------------------------------------------------------------
	#region IGameStateUI

	//-- the guides choose whether they show in the state; this frame stays for its buttons
	public void OnEnter(GameStateType state)
	{
		foreach (IGameStateUI gsUI in gsUIs)
		{
			if (null == gsUI) continue;
			gsUI.OnEnter(state);
		}
		SetActive(true);
		ShowButtons();
	}

	public void OnUpdate(GameStateType state)
	{
		foreach (IGameStateUI gsUI in gsUIs)
		{
			if (null == gsUI || false == gsUI.isActive) continue;
			gsUI.OnUpdate(state);
		}
	}

	public void OnExit(GameStateType state)
	{
		foreach (IGameStateUI gsUI in gsUIs)
		{
			if (null == gsUI || false == gsUI.isActive) continue;
			gsUI.OnExit(state);
		}
	}

	#endregion
}
