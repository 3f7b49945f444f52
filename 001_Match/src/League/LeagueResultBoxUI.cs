/*
 * Shows a league result popup with two panels, and the league schedule's current series type picks
 * which one appears: the pennant-race panel or the post-season panel. Open brings the popup up
 * through MainUI and hands the caller's ResultBoxInfo to Apply, which stores it. Init points each
 * panel's onNext at OnResultNext, which calls the stored info's onResultNext. GetSetInfo lets
 * other code read the stored info, and Close and Shuts hide the popup by deactivating it.
 */
using UnityEngine;
using UnityEngine.UI;
using Coffee.UIEffects;
using Coffee.UIEffects.UITransitionEffectParam;

using League;
using Unit;
using Communication.ReceivePacket;

public class LeagueResultBoxUI : UIBase
{

	[SerializeField]
	LeagueResultBoxPennantUI pennantUI = null;

	[SerializeField]
	LeagueResultBoxPostUI postSeasonUI = null;
	
	ResultBoxInfo setInfo = null;

	public static ResultBoxInfo GetSetInfo()
	{
		LeagueResultBoxUI ui = MainUI.GetUI<LeagueResultBoxUI>(UI.LeagueResultBoxUI);
		// Both fallbacks return a new empty ResultBoxInfo instead of null, so callers can use the
		// result without a null check.
		if (null == ui) return new ResultBoxInfo();
		return ui.setInfo != null ? ui.setInfo : new ResultBoxInfo();
	}

	//기본 열기
	#region Public Method

	public static LeagueResultBoxUI Open(ResultBoxInfo setInfo)
	{
		// A null info opens nothing and returns null, so the popup is never shown without a
		// callback holder.
		if(setInfo == null)
		{
			return null;
		}

		LeagueResultBoxUI ui = MainUI.ActiveUI<LeagueResultBoxUI>(UI.LeagueResultBoxUI, new UIResc("League", "LeagueResult", "LeagueResultBoxUI"), 920, true, false);
		if(null != ui)
		{
			ui.Apply(setInfo);
		}
		return ui;
	}

	public static void Close()
	{
		LeagueResultBoxUI ui = MainUI.GetUI<LeagueResultBoxUI>(UI.LeagueResultBoxUI);
		if(null != ui)
		{
			ui.ClosePopup();
		}
	}

	#endregion



	#region UIBase cascade

	public override void Init()
	{
		base.Init();

		if (null != pennantUI)
		{
			pennantUI.Init();
			// Both panels report "next" through the same handler, so the caller's callback runs
			// whichever panel is visible.
			pennantUI.onNext = OnResultNext;
		}

		if (null != postSeasonUI)
		{
			postSeasonUI.Init();
			postSeasonUI.onNext = OnResultNext;
		}
	}

	public override void Clear()
	{
		if (null != pennantUI)
		{
			pennantUI.Clear();
		}

		base.Clear();
	}

	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}

	#endregion

	#region UI Params Function

	public void Apply(ResultBoxInfo setInfo)
	{
		this.setInfo = setInfo;
		// The info is stored before this switch, so a series type other than these two leaves both
		// panels as they were but still keeps the callback.
		switch (LeagueManager.Inst.scheduleMgr.seriesType)
		{
			#region [페넌트레이스 결과]
			case LeagueSeason.SeriesType.PennantResult:
            {
					if (null != pennantUI)
					{
						pennantUI.Apply();
						pennantUI.SetActive(true);
					}
					if (null != postSeasonUI)
					{
						postSeasonUI.SetActive(false);
					}
				}
				break;
			#endregion

			#region [포스트시즌 결과]
			case LeagueSeason.SeriesType.SeriesResult:
				{
					if (null != pennantUI)
					{
						pennantUI.SetActive(false);
					}

					if (null != postSeasonUI)
					{
						postSeasonUI.Apply();
						postSeasonUI.SetActive(true);
					}
				}
				break;
            #endregion
        }
	}

	#endregion

	#region Internal Method 

	void ClosePopup()
	{
		SetActive(false);
	}
	#endregion

	#region Callback

	void OnResultNext()
	{
		// With no info or no callback, the panel's next action is ignored.
		if(setInfo != null
			&& setInfo.onResultNext != null)
		{
			setInfo.onResultNext();
		}
	}
	#endregion
}

namespace League
{
	public class ResultBoxInfo
	{
		public System.Action onResultNext = null;
	}
}
