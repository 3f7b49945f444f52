using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 마이클럽 시즌 시작 박스 : 시작할 시즌의 레벨. 확인하면 시즌을 시작한다.
/// </summary>
public class MyClubSeasonStartOkBoxUI : UIBase
{
	[SerializeField] Text	txtLevel;		//!< 시즌 레벨.

	Action onOk;

	public static MyClubSeasonStartOkBoxUI Open(int level, Action onOk)
	{
		MyClubSeasonStartOkBoxUI instance = MainUI.ActiveUI<MyClubSeasonStartOkBoxUI>(UI.MyClubSeasonStartOkBoxUI, new UIResc("MyClub", "MyClubSeasonStartOkBoxUI"), 920, true);
		if (null != instance)
		{
			instance.onOk = onOk;
			UIUtil.SetText(instance.txtLevel, string.Format("Lv.{0}", level));
		}
		return instance;
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 시작.
	/// </summary>
	public void OnClickOk()
	{
		SetActive(false);
		if (null != onOk) onOk();
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
