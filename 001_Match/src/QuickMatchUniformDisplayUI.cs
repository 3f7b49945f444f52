using UnityEngine;
using UnityEngine.UI;
using Unit;

/// <summary>
/// 퀵매치 유니폼 미리보기 : 고른 유니폼 아이템과 팀.
/// </summary>
public class QuickMatchUniformDisplayUI : UIBase
{
	[SerializeField] UnitTeamUI		unitTeam;		//!< 팀.
	[SerializeField] Image			imgUniform;		//!< 유니폼 아이콘.
	[SerializeField] Text			txtName;		//!< 유니폼 이름.
	[SerializeField] Text			txtDesc;		//!< 유니폼 설명.

	/// <summary>
	/// 팀의 유니폼 아이템 적용.
	/// </summary>
	public void Apply(int teamTID, int itemTID)
	{
		if (null != unitTeam)
		{
			unitTeam.Apply(teamTID);
		}

		ItemData item = ItemTBL.GetData(itemTID);

		UIUtil.SetText(txtName, (null != item) ? item.itemName : string.Empty);
		UIUtil.SetText(txtDesc, (null != item) ? item.itemDesc : string.Empty);
		if (null != imgUniform && null != item)
		{
			UIUtil.SetImage(imgUniform, "ItemIcon", string.Empty, item.itemIcon, true);
		}
	}
}
