using UnityEngine;
using Match;

/// <summary>
/// 경기진행 UI : 경기 진행 중 안내 UI 들 (하단 안내, 캐스터, 라인업, 타자 등장, 득점, 하이라이트 이닝) 을 묶어 상태를 전달.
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

	/// <summary>
	/// 하단 안내 UI.
	/// </summary>
	public GameBottomUI bottomUI { get { return uiBottom; } }

	IGameStateUI[] gsUIs
	{
		get { return new IGameStateUI[] { uiBottom, uiCasterInfo, uiDefLineup, uiBatterAdmission, uiGetScore, uiHighlightInning }; }
	}

	//------------------------------------------------------------------------
	#region IGameStateUI

	//-- the guides choose whether they show in the state; this frame shows while one of them does
	public void OnEnter(GameStateType state)
	{
		bool anyActive = false;
		foreach (IGameStateUI gsUI in gsUIs)
		{
			if (null == gsUI) continue;
			gsUI.OnEnter(state);
			anyActive |= gsUI.isActive;
		}
		SetActive(anyActive);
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
