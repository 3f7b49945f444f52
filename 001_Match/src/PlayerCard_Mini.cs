using UnityEngine;
using UnityEngine.UI;
using Unit;

// 작은 선수 카드: 이름/연도/포지션(선수 유닛), 팀, 오버롤, 투타, 특성, 특수 능력, 훈련, 컨디션, 카드 종류와 배경.
public class PlayerCard_Mini : PlayerCard_Base
{
	[SerializeField]
	protected UnitPlayerUI unit_Player = null;		//!< 이름, 연도, 포지션
	[SerializeField]
	protected Text text_Team = null;				//!< 팀 (시즌 연도)
	[SerializeField]
	protected Text text_Overall = null;				//!< 오버롤
	[SerializeField]
	protected Text text_Hand = null;				//!< 투타 / 투구 폼
	[SerializeField]
	protected GameObject go_Tendency = null;		//!< 특성 표시
	[SerializeField]
	protected Text text_Skill = null;				//!< 특수 능력
	[SerializeField]
	protected Text text_Training = null;			//!< 훈련 횟수
	[SerializeField]
	protected Text text_Condition = null;			//!< 컨디션
	[SerializeField]
	protected Text text_CardKind = null;			//!< 카드 종류
	[SerializeField]
	protected Image image_CardBG = null;			//!< 카드 배경
	[SerializeField]
	protected UnityEngine.UI.Graphic raycastTarget = null;			//!< 터치 영역

	[SerializeField]
	protected Toggle toggle_Lock = null;			//!< 보호 카드
	[SerializeField]
	protected Toggle toggle_Training = null;		//!< 훈련 중
	[SerializeField]
	protected Toggle toggle_Damaage = null;			//!< 부상

	public override void SetPlayer(PlayerBase pb)
	{
		base.SetPlayer(pb);
		SetActive(null != pb);
	}

	//!< 선수 유닛 (이름, 연도, 포지션)
	public void SetPlayerUnit()
	{
		if (null != unit_Player && null != playerBase)
			unit_Player.Apply(playerBase);
	}

	//!< 팀 유닛 (카드 시즌 연도)
	public void SetTeamUnit()
	{
		if (null == playerBase)
			return;
		UIUtil.SetText(text_Team, string.Format("'{0:00}", playerBase.year % 100));
	}

	public void SetOverall(bool isShow)
	{
		UIUtil.SetActive(text_Overall, isShow);
		if (isShow && null != playerBase)
			UIUtil.SetText(text_Overall, playerBase.overall.ToString());
	}

	//!< 투수는 투구 폼, 타자는 투타
	public void SetHand()
	{
		if (null == playerBase)
			return;
		UIUtil.SetText(text_Hand, playerBase.isPitcher ? playerBase.pitcherHand.ToString() : playerBase.batterHand.ToString());
	}

	public void SetTendency(bool isShow)
	{
		bool hasTendency = null != playerBase && playerBase.playerData.IsHaveTendency();
		UIUtil.SetActive(go_Tendency, isShow && hasTendency);
	}

	//!< 특수 능력 (0 : 없음)
	public void SetSkill(int skill)
	{
		UIUtil.SetActive(text_Skill, 0 < skill);
		if (0 < skill)
			UIUtil.SetText(text_Skill, skill.ToString());
	}

	//!< 훈련 횟수 (0 : 없음)
	public void SetTraining(int count)
	{
		UIUtil.SetActive(text_Training, 0 < count);
		if (0 < count)
			UIUtil.SetText(text_Training, string.Format("+{0}", count));
	}

	public void SetCondition(ConditionState state)
	{
		UIUtil.SetText(text_Condition, state.ToString());
	}

	//!< 카드 종류 (PlayerCardResouceTBL 의 모양)
	public void SetCardKind()
	{
		if (null == playerBase)
			return;
		PlayerCardResouceData resData = PlayerCardResouceTBL.GetData(playerBase.cardKindTID);
		UIUtil.SetText(text_CardKind, null == resData ? string.Empty : resData.cardKindType.ToString());
	}

	public void SetCardBG(bool isShow)
	{
		if (null != image_CardBG)
			image_CardBG.gameObject.SetActive(isShow);
	}

	//!< 마이클럽 카드: 보호, 훈련, 컨디션
	public void SetMyClubInfo(PlayerBase pb)
	{
		if (null == pb)
			return;
		UIUtil.SetActive(toggle_Lock, pb.isLock);
		if (null != toggle_Lock)
			toggle_Lock.isOn = pb.isLock;
		SetTraining(null == pb.myClubInfo ? 0 : pb.myClubInfo.training.count);
		SetCondition(pb.conditionState);
	}

	//!< 카드 터치 가능 여부
	public void SetRaycastTarget(bool bActive)
	{
		if (null != raycastTarget)
			raycastTarget.raycastTarget = bActive;
	}
}
