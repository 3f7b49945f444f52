using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 숙련 박스의 스킬 하나 : 스킬, 레벨, 레벨업 버튼.
/// </summary>
public class MasterySkillItemUI : MonoBehaviour
{
	[SerializeField] private Text	text_Skill	= null;		//!< 스킬 (list TID).
	[SerializeField] private Text	text_Level	= null;		//!< 레벨.

	/// <summary>
	/// 보여주는 스킬.
	/// </summary>
	public UserMasterySkillCustomKey skill { get; private set; }

	public void Apply(UserMasterySkillCustomKey skill)
	{
		this.skill = skill;

		UIUtil.SetText(text_Skill, skill.listTID.ToString());
		UIUtil.SetText(text_Level, skill.level.ToString());
	}

	/// <summary>
	/// (이벤트) 레벨업 버튼 클릭됨 : 다음 레벨을 요청함.
	/// </summary>
	public void OnClickLevelUp()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (null != skill)
			Net.GProtocol.OnSend_R_ACCOUNT_MASTERY_LEVELUP(UserInfo.Inst.accountID, skill.listTID, skill.level + 1);
	}
}
