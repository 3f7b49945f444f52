using UnityEngine;
using UnityEngine.UI;
using MyClub;

/// <summary>
/// 대전 등급 박스 : 액션 / 하이라이트의 지금 순위와 포인트.
/// </summary>
public class MyClubVersusGradeBoxUI : UIBase
{
	[SerializeField] Text	txtAction;		//!< 액션 순위 (포인트).
	[SerializeField] Text	txtHighlight;	//!< 하이라이트 순위 (포인트).

	public static MyClubVersusGradeBoxUI Open(Versus versus)
	{
		MyClubVersusGradeBoxUI instance = MainUI.ActiveUI<MyClubVersusGradeBoxUI>(UI.MyClubVersusGradeBoxUI, new UIResc("MyClub", "MyClubVersusGradeBoxUI"), 920, true);
		if (null != instance)
		{
			UIUtil.SetText(instance.txtAction, string.Format("#{0} ({1})", versus.action.curRank.rank, versus.action.curRank.winPoint));
			UIUtil.SetText(instance.txtHighlight, string.Format("#{0} ({1})", versus.highlight.curRank.rank, versus.highlight.curRank.winPoint));
		}
		return instance;
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
