using Net;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 닉네임 변경 박스 : 새 이름을 서버에 확인 (중복 검사) 받은 뒤에 바꿈. 바뀐 이름은 상단 바와 유저 정보 창에 보임.
/// </summary>
public class UserNameChangeBoxUI : UIBase
{
	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI				= null;		//!< ui 프레임.
	[SerializeField] private InputField		input_Name			= null;		//!< 새 이름.
	[SerializeField] private Text			text_ChangeCount	= null;		//!< 지금까지 바꾼 횟수.
	[SerializeField] private Button			button_Change		= null;		//!< 변경 버튼 (확인 받은 이름만).
	#endregion Serialize

	private string	checkName	= string.Empty;		//!< 확인을 요청한 이름.
	private string	checkedName	= string.Empty;		//!< 서버가 쓸 수 있다고 한 이름.

	#region UI
	public static UserNameChangeBoxUI Open()
	{
		var ret = MainUI.ActiveUI<UserNameChangeBoxUI>(UI.UserNameChangeBoxUI, new UIResc("In_Common", "BoxUI", "UserNameChangeBoxUI"), 930, true);
		if (null != ret)
			ret.Apply();

		return ret;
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
		SetActive(false);
		return true;
	}

	public void Apply()
	{
		checkName	= string.Empty;
		checkedName	= string.Empty;

		UIUtil.SetText(input_Name, string.Empty);
		UIUtil.SetText(text_ChangeCount, UserInfo.Inst.nameChangeCount.ToString());
		UIUtil.SetButtonEnabled(button_Change, false);
	}

	private string inputName { get { return (null != input_Name && null != input_Name.text) ? input_Name.text.Trim() : string.Empty; } }

	#region Event
	/// <summary>
	/// (이벤트) 중복 확인 버튼 클릭됨.
	/// </summary>
	public void OnClickCheck()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (string.IsNullOrEmpty(inputName))
			return;

		checkedName = string.Empty;
		UIUtil.SetButtonEnabled(button_Change, false);
		if (GProtocol.OnSend_R_ACCOUNT_NAMECHECK(inputName).isOK)
			checkName = inputName;
	}

	/// <summary>
	/// (이벤트) 변경 버튼 클릭됨 : 확인 받은 뒤 고친 이름은 다시 확인 받아야 함.
	/// </summary>
	public void OnClickChange()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		if (string.IsNullOrEmpty(checkedName) || checkedName != inputName)
			return;

		GProtocol.OnSend_R_ACCOUNT_CHANGE_NAME(checkedName);
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}
	#endregion Event

	#region Protocol
	/// <summary>
	/// 이름 확인, 변경 응답 (어느 씬에서나 GlobalProtocol 이 넘김).
	/// </summary>
	public static void OnRecvMessage(PROTOCOL_TYPE type, PacketRead reader)
	{
		var ui = MainUI.GetUI<UserNameChangeBoxUI>(UI.UserNameChangeBoxUI);
		Result result;
		switch (type)
		{
		case PROTOCOL_TYPE.A_ACCOUNT_NAMECHECK:
			result = GProtocol.OnRecv_A_ACCOUNT_NAMECHECK(reader);
			if (result.isOK && null != ui)
			{
				ui.checkedName = ui.checkName;
				UIUtil.SetButtonEnabled(ui.button_Change, true);
			}
			break;
		case PROTOCOL_TYPE.A_ACCOUNT_CHANGE_NAME:
			result = GProtocol.OnRecv_A_ACCOUNT_CHANGE_NAME(reader);
			if (result.isOK)
			{
				MainTopUI.Refresh();
				UserInfoBoxUI.Refresh();
				if (null != ui)
					ui.SetActive(false);
			}
			break;
		default:
			return;
		}

		if (!result.isOK)
			MessageBoxUI.Open(MsgType.Ok, result.GetMessage());
	}
	#endregion Protocol
}
