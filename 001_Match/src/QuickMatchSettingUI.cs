using System;
using UnityEngine;

/// <summary>
/// 퀵매치 경기 설정 팝업 : 적용을 누르면 알림.
/// </summary>
public class QuickMatchSettingUI : UIBase
{
	[SerializeField] PopupFrameUI	uiFrame;

	public Action		onClickApply;		//!< 적용.

	public override void Init()
	{
		base.Init();

		if (null != uiFrame)
			uiFrame.Init();
	}

	public override bool Shuts()
	{
		OnClickCancel();
		return true;
	}

	/// <summary>
	/// (버튼) 적용.
	/// </summary>
	public void OnClickApply()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		if (null != onClickApply)
		{
			onClickApply();
		}
	}

	/// <summary>
	/// (버튼) 취소.
	/// </summary>
	public void OnClickCancel()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}
}
