using UnityEngine;
using Unit;

/// <summary>
/// 팀 선택 : 설정의 팀 목록에서 하나를 골라 보여줌 (이전/다음).
/// </summary>
public class TeamSelectUI : UIBase
{
	[SerializeField]
	private UnitTeamUI		unitTeam;		//!< 선택된 팀 표시.

	/// <summary>
	/// 팀 선택 설정.
	/// </summary>
	public TeamSelect.SetInfo setInfo { get; private set; }

	/// <summary>
	/// 선택된 팀 TID (없으면 0).
	/// </summary>
	public int selectTeamTID
	{
		get
		{
			if (null == setInfo || 0 > selectIndex || setInfo.lstTeams.Count <= selectIndex)
			{
				return 0;
			}

			return setInfo.lstTeams[selectIndex].teamTID;
		}
	}

	private int				selectIndex = -1;

	/// <summary>
	/// 설정 적용(보이게 한다). isStartTeam 이면 설정의 시작 팀을 선택 (없으면 첫 팀).
	/// </summary>
	public void Apply(TeamSelect.SetInfo info, bool isStartTeam)
	{
		setInfo = info;
		SetActive(true);

		if (null == setInfo || 0 == setInfo.lstTeams.Count)
		{
			selectIndex = -1;
			Refresh();
			return;
		}

		if (isStartTeam || 0 > selectIndex || setInfo.lstTeams.Count <= selectIndex)
		{
			int startTeamTID = (null != setInfo.startTeam) ? setInfo.startTeam.teamTID : 0;
			int index = setInfo.lstTeams.FindIndex(team => null != team && team.teamTID == startTeamTID);
			selectIndex = (0 > index) ? 0 : index;
		}

		Refresh();
	}

	/// <summary>
	/// (버튼) 이전 팀.
	/// </summary>
	public void OnClickPrev()
	{
		Move(-1);
	}

	/// <summary>
	/// (버튼) 다음 팀.
	/// </summary>
	public void OnClickNext()
	{
		Move(1);
	}

	void Move(int step)
	{
		if (null == setInfo || 0 == setInfo.lstTeams.Count)
		{
			return;
		}

		int count = setInfo.lstTeams.Count;
		selectIndex = ((selectIndex + step) % count + count) % count;
		Refresh();
	}

	void Refresh()
	{
		UIUtil.SetActive(unitTeam, 0 < selectTeamTID);
		if (null != unitTeam && 0 < selectTeamTID)
		{
			unitTeam.Apply(selectTeamTID);
		}
	}
}
