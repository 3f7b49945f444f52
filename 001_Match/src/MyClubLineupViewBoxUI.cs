using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 마이클럽 라인업 보기 박스 : 유저의 팀 (이름, 팀, 라인업) 과 대전 전적 (액션 / 하이라이트).
/// </summary>
public class MyClubLineupViewBoxUI : UIBase
{
	[SerializeField] Text		txtUserName;		//!< 유저 이름.
	[SerializeField] Text		txtTeamName;		//!< 팀 이름.
	[SerializeField] Text		txtLineup;			//!< 라인업 (포지션 이름).
	[SerializeField] Text[]		txtActionRec;		//!< 액션 전적 (Lineup.MyClubVersusRec 순서).
	[SerializeField] Text[]		txtHighlightRec;	//!< 하이라이트 전적 (Lineup.MyClubVersusRec 순서).

	private static Lineup.VersusViewSetInfo shared = new Lineup.VersusViewSetInfo();

	public Lineup.VersusViewSetInfo setInfo { get; private set; }

	#region OPEN/CLOSE
	/// <summary>
	/// 채워서 Open 에 넘기는 공용 정보.
	/// </summary>
	public static Lineup.VersusViewSetInfo GetSetInfo()
	{
		return shared;
	}

	public static MyClubLineupViewBoxUI Open(Lineup.VersusViewSetInfo setInfo)
	{
		MyClubLineupViewBoxUI instance = MainUI.ActiveUI<MyClubLineupViewBoxUI>(UI.MyClubLineupViewBoxUI, new UIResc("MyClub", "MyClubLineupViewBoxUI"), 920);
		if (null != instance)
		{
			instance.Init();
			instance.Apply(setInfo ?? shared);
			instance.SetActive(true);
		}
		return instance;
	}

	public static void Close()
	{
		MyClubLineupViewBoxUI instance = MainUI.GetUI<MyClubLineupViewBoxUI>(UI.MyClubLineupViewBoxUI);
		if (null != instance)
			instance.SetActive(false);
	}
	#endregion

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	public void Apply(Lineup.VersusViewSetInfo info)
	{
		setInfo = info;
		if (null != txtUserName) txtUserName.text = (info.account != null) ? info.account.accountName : string.Empty;
		if (null != txtTeamName) txtTeamName.text = Manage.Utility.GetTeamNameFromTeamTID(info.manageInfo.teamTID);
		if (null != txtLineup) txtLineup.text = GetLineupText(info.manageInfo.teamRoster);
		ApplyRecord(txtActionRec, info.actionRec);
		ApplyRecord(txtHighlightRec, info.highlightRec);
	}

	/// <summary>
	/// 로스터의 라인업 : 한 줄에 한 선수 (포지션 이름), 야수 다음 투수.
	/// </summary>
	public static string GetLineupText(Roster roster)
	{
		if (null == roster)
			return string.Empty;

		List<PlayerBase> players = roster.GetPlayers(RosterType.Lineup);
		players.Sort(Manage.Utility.CompareByPosition);

		StringBuilder sb = new StringBuilder();
		foreach (PlayerBase player in players)
		{
			if (0 < sb.Length) sb.Append('\n');
			sb.AppendFormat("{0} {1}", Manage.Utility.GetPositionNameENG(player.position), player.name);
		}
		return sb.ToString();
	}

	static void ApplyRecord(Text[] texts, float[] rec)
	{
		if (texts == null)
			return;
		for (int i = 0; i < texts.Length; i++)
		{
			if (texts[i] == null)
				continue;
			if (rec == null || rec.Length <= i)
				texts[i].text = string.Empty;
			else if (i == (int)Lineup.MyClubVersusRec.WinRate)
				texts[i].text = string.Format("{0:0.0}%", rec[i]);
			else
				texts[i].text = ((int)rec[i]).ToString();
		}
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
