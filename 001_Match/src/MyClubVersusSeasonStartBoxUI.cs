using System;
using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// 대전 신청 박스 : 신청할 대전 (종류, 지금 순위와 전적). 확인하면 대전 큐에 들어간다.
/// </summary>
public class MyClubVersusSeasonStartBoxUI : UIBase
{
	[SerializeField] Text	txtType;		//!< 대전 종류.
	[SerializeField] Text	txtRank;		//!< 순위 (포인트) 와 승-무-패.

	Action onOk;

	public static MyClubVersusSeasonStartBoxUI Open(VersusInfo info, Action onOk)
	{
		MyClubVersusSeasonStartBoxUI instance = MainUI.ActiveUI<MyClubVersusSeasonStartBoxUI>(UI.MyClubVersusSeasonStartBoxUI, new UIResc("MyClub", "MyClubVersusSeasonStartBoxUI"), 920, true);
		if (null != instance)
		{
			instance.onOk = onOk;
			UIUtil.SetText(instance.txtType, info.type.ToString());
			UIUtil.SetText(instance.txtRank, string.Format("#{0} ({1}) {2}-{3}-{4}", info.curRank.rank, info.curRank.winPoint, info.record.winCount, info.record.drawCount, info.record.loseCount));
		}
		return instance;
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 신청.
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
