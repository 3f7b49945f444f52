using System;
using UnityEngine;

/// <summary>
/// 선수 상세 조회 박스 : 선수 한 명의 정보를 보여줌.
/// </summary>
public class PlayerDetailBoxUI : UIBase
{
	/// <summary>
	/// 보여줄 탭.
	/// </summary>
	public enum UIType
	{
		Stat,		//!< 능력치.
	}

	/// <summary>
	/// 선수 상세 조회 박스에 넘기는 정보.
	/// </summary>
	public class SetInfo
	{
		public bool			isMyPlayer;		//!< 내 선수 여부.
		public PlayerBase	pBase;			//!< 보여줄 선수.
		public UIType		currType;		//!< 보여줄 탭.
		public Action		onClose;		//!< 닫힐 때.
	}

	#region Serialize
	[SerializeField] private PopupFrameUI		frameUI		= null;		//!< ui 프레임.
	[SerializeField] private Unit.UnitPlayerUI	playerUI	= null;		//!< 선수 정보.
	[SerializeField] private GameObject			go_Stat		= null;		//!< 능력치 탭.
	#endregion Serialize

	private static SetInfo mSetInfo;

	/// <summary>
	/// 박스에 넘기는 정보 (하나를 같이 씀).
	/// </summary>
	public static SetInfo setInfo
	{
		get
		{
			if (null == mSetInfo)
				mSetInfo = new SetInfo();

			return mSetInfo;
		}
	}

	/// <summary>
	/// 지금 보여주는 정보.
	/// </summary>
	public SetInfo info { get; private set; }

	#region UI
	public static PlayerDetailBoxUI Open(SetInfo info)
	{
		var ret = MainUI.ActiveUI<PlayerDetailBoxUI>(UI.PlayerDetailBoxUI, new UIResc("In_Common", "BoxUI", "PlayerDetailBoxUI"), 920, true);
		if (null != ret)
			ret.Apply(info);

		return ret;
	}

	public static void Close()
	{
		var ui = MainUI.GetUI<PlayerDetailBoxUI>(UI.PlayerDetailBoxUI);
		if (null != ui && ui.isActive)
			ui.ClosePopup();
	}
	#endregion UI

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();
	}

	public override bool Shuts()
	{
		ClosePopup();
		return true;
	}

	/// <summary>
	/// 선수 정보 적용.
	/// </summary>
	public void Apply(SetInfo info)
	{
		this.info = info;
		if (null == info)
			return;

		if (null != frameUI && null != info.pBase)
			frameUI.SetTitle(info.pBase.name);

		if (null != playerUI)
			playerUI.Apply(info.pBase);

		ApplyTab(info.currType);
	}

	/// <summary>
	/// 탭 표시.
	/// </summary>
	private void ApplyTab(UIType type)
	{
		UIUtil.SetActive(go_Stat, UIType.Stat == type);
	}

	/// <summary>
	/// 닫음 : 닫힐 때 콜백은 한 번만 부름.
	/// </summary>
	private void ClosePopup()
	{
		SetActive(false);

		if (null != info && null != info.onClose)
		{
			Action onClose = info.onClose;
			info.onClose = null;
			onClose();
		}
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		ClosePopup();
	}
}
