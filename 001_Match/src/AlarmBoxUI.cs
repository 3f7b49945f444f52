using System;
using UnityEngine;
using UnityEngine.UI;
using AlarmBox;

//-- Desc : one of the fixed overlays of the UI root (MainUI.SettingUI): a small box that pops up over any scene with a
//          message and OK / Cancel buttons (e.g. a friend's invitation); the answer goes to the callback of the box shown
public class AlarmBoxUI : UIBase
{
	public static AlarmBoxUI instance { get; set; }

	[SerializeField] private Text text_Desc;
	[SerializeField] private Button button_Ok;
	[SerializeField] private Button button_Cancel;

	private Action<ButtonID> onAnswer;

	public AlarmType alarmType { get; private set; }

	//-- an invitation is being shown and not yet answered
	public bool isInviting { get { return isActive && AlarmType.Invite == alarmType; } }

	public override void Init()
	{
		base.Init();

		UIUtil.SetButtonAction(button_Ok, () => OnClick(ButtonID.Ok));
		UIUtil.SetButtonAction(button_Cancel, () => OnClick(ButtonID.Cancel));
	}

	public override bool Shuts()
	{
		if (false == isActive)
			return false;

		OnClick(ButtonID.Cancel);
		return true;
	}

	#region *** STATIC ***
	//-- a friend (name) invites the user into a room (roomName); OK joins, Cancel refuses
	public static void OnFriendInvite(string name, string roomName, Action<ButtonID> onAnswer)
	{
		if (null == instance)
			return;

		instance.Open(AlarmType.Invite, string.Format("{0}\n{1}", name, roomName), ButtonType.OkCancel, onAnswer);
	}

	//-- takes the box away; with callback the box's callback hears Cancel
	public static void Close(bool callback)
	{
		if (null == instance || false == instance.isActive)
			return;

		if (callback)
			instance.OnClick(ButtonID.Cancel);
		else
			instance.Hide();
	}
	#endregion

	private void Open(AlarmType type, string desc, ButtonType buttonType, Action<ButtonID> answer)
	{
		alarmType	= type;
		onAnswer	= answer;

		UIUtil.SetText(text_Desc, desc);
		UIUtil.SetActive(button_Ok, ButtonType.None != buttonType);
		UIUtil.SetActive(button_Cancel, ButtonType.OkCancel == buttonType);

		SetActive(true);
		transform.SetAsLastSibling();
	}

	private void Hide()
	{
		alarmType	= AlarmType.None;
		onAnswer	= null;
		SetActive(false);
	}

	private void OnClick(ButtonID id)
	{
		Action<ButtonID> answer = onAnswer;
		Hide();

		if (null != answer)
			answer(id);
	}
}
