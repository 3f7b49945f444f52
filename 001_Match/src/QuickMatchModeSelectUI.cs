using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 퀵매치 모드 선택 : vs 컴퓨터 / 랜덤 / 친구, 모드별 전적, 통계.
/// </summary>
public class QuickMatchModeSelectUI : UIBase
{
	[SerializeField] Text[]		txtRecords;		//!< 모드별 전적 (vsCom, vsUser, vsFriend).

	public Action<QuickMatchSubScene.Type>	onClickModeSelect;	//!< 모드 선택.
	public Action							onClickStatistics;	//!< 통계.

	QuickMatchManager quickMatchMgr { get { return Singleton<QuickMatchManager>.Inst; } }

	/// <summary>
	/// 모드별 전적 적용.
	/// </summary>
	public void Apply()
	{
		if (null == txtRecords || null == quickMatchMgr.data || null == quickMatchMgr.matchRecord)
		{
			return;
		}

		for (int i = 0; i < txtRecords.Length && i < quickMatchMgr.matchRecord.Length; ++i)
		{
			QuickMatch.Record record = quickMatchMgr.matchRecord[i];
			if (null == record)
			{
				continue;
			}

			UIUtil.SetText(txtRecords[i], Manage.Utility.GetStringFormat(929121, record.win + record.draw + record.lose, record.win, record.draw, record.lose));
		}
	}

	/// <summary>
	/// (버튼) vs 컴퓨터.
	/// </summary>
	public void OnClickVsCom()
	{
		ModeSelect(QuickMatchSubScene.Type.Match_vsAI);
	}

	/// <summary>
	/// (버튼) 랜덤 매치.
	/// </summary>
	public void OnClickVsUser()
	{
		ModeSelect(QuickMatchSubScene.Type.Match_vsUser);
	}

	/// <summary>
	/// (버튼) 친구 매치.
	/// </summary>
	public void OnClickVsFriend()
	{
		ModeSelect(QuickMatchSubScene.Type.Match_vsFriend);
	}

	/// <summary>
	/// (버튼) 통계.
	/// </summary>
	public void OnClickStatistics()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onClickStatistics)
		{
			onClickStatistics();
		}
	}

	void ModeSelect(QuickMatchSubScene.Type type)
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onClickModeSelect)
		{
			onClickModeSelect(type);
		}
	}
}
