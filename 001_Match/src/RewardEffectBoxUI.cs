using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 보상 획득 연출 박스 : 얻은 경험치 (Exp) 를 보여주고, 레벨이 올랐으면 이어서 레벨업 (LevelUp) 을 보여준다.
/// </summary>
public class RewardEffectBoxUI : UIBase
{
	public enum Type
	{
		Exp,		//!< 경험치 획득.
		LevelUp,	//!< 레벨업.
	}

	/// <summary>
	/// 경험치 연출 정보.
	/// </summary>
	public class ExpSetInfo
	{
		public int		startExp;		//!< 연출 시작 경험치 (얻은 양 기준).
		public int		endExp;			//!< 연출 끝 경험치.
		public long		prevExp;		//!< 얻기 전 계정 경험치.
		public int		startLevel;		//!< 얻기 전 레벨.
		public int		endLevel;		//!< 얻은 뒤 레벨.
		public int		titleID;		//!< 제목 (StringTBL).
		public int		descID;			//!< 설명 (StringTBL).
		public bool		isLevelUp { get; private set; }		//!< 레벨이 올랐는지.
		public int		gainExp { get { return endExp - startExp; } }

		public void Clear()
		{
			startExp = endExp = 0;
			prevExp = 0;
			startLevel = endLevel = 0;
			titleID = descID = 0;
			isLevelUp = false;
		}

		//!< 값을 정리한다 (끝이 시작보다 작지 않게, 레벨업 여부)
		public void Apply()
		{
			if (endExp < startExp) endExp = startExp;
			if (endLevel < startLevel) endLevel = startLevel;
			isLevelUp = startLevel < endLevel;
		}
	}

	/// <summary>
	/// 레벨업 연출 정보.
	/// </summary>
	public class LevelUpSetInfo
	{
		public bool						isActive;		//!< 레벨업 단계를 보여줄지.
		public int						level;			//!< 오른 레벨.
		public int						titleID;
		public int						descID;
		public Unit.UnitItemUI.NameType	nameType = Unit.UnitItemUI.NameType.NAME;	//!< 보상 이름 표시 방식.

		public void Clear()
		{
			isActive = false;
			level = 0;
			titleID = descID = 0;
			nameType = Unit.UnitItemUI.NameType.NAME;
		}
	}

	/// <summary>
	/// 박스에 넘기는 정보.
	/// </summary>
	public class SetInfo
	{
		public Type				startType = Type.Exp;		//!< 처음 보여줄 단계.
		public ExpSetInfo		expSetInfo = new ExpSetInfo();
		public LevelUpSetInfo	levelUpSetInfo = new LevelUpSetInfo();

		public void Clear()
		{
			startType = Type.Exp;
			expSetInfo.Clear();
			levelUpSetInfo.Clear();
		}

		//!< 경험치로 레벨이 올랐으면 레벨업 단계를 켠다
		public void SetLevelUp()
		{
			levelUpSetInfo.isActive = expSetInfo.isLevelUp;
			levelUpSetInfo.level = expSetInfo.endLevel;
		}
	}

	[SerializeField] GameObject	goExp;			//!< 경험치 단계.
	[SerializeField] GameObject	goLevelUp;		//!< 레벨업 단계.
	[SerializeField] Text		txtTitle;
	[SerializeField] Text		txtDesc;
	[SerializeField] Text		txtExp;			//!< 얻은 경험치.
	[SerializeField] Text		txtLevel;		//!< 레벨.

	private static SetInfo		shared = new SetInfo();
	private SetInfo				info;
	private Type				step;
	private Action				onClose;

	/// <summary>
	/// 채워서 Open 에 넘기는 공용 정보.
	/// </summary>
	public static SetInfo setInfo { get { return shared; } }

	#region OPEN/CLOSE
	public static RewardEffectBoxUI Open(SetInfo setInfo, Action onClose)
	{
		RewardEffectBoxUI instance = MainUI.ActiveUI<RewardEffectBoxUI>(UI.RewardEffectBoxUI, new UIResc("Common", "RewardEffectBoxUI"), 950);
		if (null != instance)
		{
			instance.Init();
			instance.info = setInfo ?? shared;
			instance.onClose = onClose;
			instance.SetActive(true);
			instance.ShowStep(instance.info.startType);
		}
		return instance;
	}

	public static void Close()
	{
		RewardEffectBoxUI instance = MainUI.GetUI<RewardEffectBoxUI>(UI.RewardEffectBoxUI);
		if (null != instance)
			instance.Finish();
	}
	#endregion

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	void ShowStep(Type type)
	{
		step = type;
		bool isExp = (type == Type.Exp);
		if (null != goExp) goExp.SetActive(isExp);
		if (null != goLevelUp) goLevelUp.SetActive(!isExp);

		int titleID = isExp ? info.expSetInfo.titleID : info.levelUpSetInfo.titleID;
		int descID = isExp ? info.expSetInfo.descID : info.levelUpSetInfo.descID;
		if (null != txtTitle) txtTitle.text = 0 < titleID ? Manage.Utility.GetString(titleID) : string.Empty;
		if (null != txtDesc) txtDesc.text = 0 < descID ? Manage.Utility.GetString(descID) : string.Empty;
		if (null != txtExp) txtExp.text = isExp ? string.Format("+{0}", info.expSetInfo.gainExp) : string.Empty;
		if (null != txtLevel) txtLevel.text = (isExp ? info.expSetInfo.endLevel : info.levelUpSetInfo.level).ToString();
	}

	/// <summary>
	/// (버튼) 닫기 : 레벨업 단계가 남았으면 그것을 보여주고, 아니면 닫는다.
	/// </summary>
	public void OnClickClose()
	{
		if (step == Type.Exp && null != info && info.levelUpSetInfo.isActive)
		{
			ShowStep(Type.LevelUp);
			return;
		}
		Finish();
	}

	void Finish()
	{
		Action callback = onClose;
		onClose = null;
		SetActive(false);
		if (null != callback) callback();
	}
}
