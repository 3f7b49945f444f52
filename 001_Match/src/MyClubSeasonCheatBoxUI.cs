using UnityEngine;

/// <summary>
/// 마이클럽 시즌 운영 도구 박스 : 시즌을 바로 끝내거나 (종료 보고) 지운다.
/// </summary>
public class MyClubSeasonCheatBoxUI : UIBase
{
	public static MyClubSeasonCheatBoxUI Open()
	{
		return MainUI.ActiveUI<MyClubSeasonCheatBoxUI>(UI.MyClubSeasonCheatBoxUI, new UIResc("MyClub", "MyClubSeasonCheatBoxUI"), 950, true);
	}

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// (버튼) 시즌 종료 보고.
	/// </summary>
	public void OnClickEnd()
	{
		SetActive(false);
		Net.GProtocol.OnSend_R_SEASON_END();
	}

	/// <summary>
	/// (버튼) 시즌 지우기.
	/// </summary>
	public void OnClickDestroy()
	{
		SetActive(false);
		Net.GProtocol.OnSend_R_SEASON_DESTROY();
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
