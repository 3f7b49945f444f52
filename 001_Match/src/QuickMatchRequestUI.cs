using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 퀵매치 재경기 요청 팝업 : 요청을 보내고 (Request) 답을 기다림. 확인/취소를 콜백으로 알림.
/// </summary>
public class QuickMatchRequestUI : UIBase
{
	public enum AnswerID
	{
		Ok,			//!< 확인.
		Cancel,		//!< 취소.
	}

	public enum UIState
	{
		None,		//!< 닫힘.
		Request,	//!< 요청 중.
	}

	[SerializeField] Text		txtDesc;		//!< 안내 문구.

	private UIState				state = UIState.None;
	private Action<AnswerID>	onAnswer;

	#region OPEN/CLOSE
	/// <summary>
	/// 요청 팝업 열기.
	/// </summary>
	public static QuickMatchRequestUI OpenToRequest(Action<AnswerID> onAnswer)
	{
		QuickMatchRequestUI instance = MainUI.ActiveUI<QuickMatchRequestUI>(UI.QuickMatchRequestUI, new UIResc("QuickMatch", "QuickMatchRequestUI"), 920);
		if (null != instance)
		{
			instance.Init();
			instance.onAnswer = onAnswer;
			instance.state = UIState.Request;
			instance.SetActive(true);
		}
		return instance;
	}

	/// <summary>
	/// 지금 상태 (열려 있지 않으면 None).
	/// </summary>
	public static UIState GetState()
	{
		QuickMatchRequestUI instance = MainUI.GetUI<QuickMatchRequestUI>(UI.QuickMatchRequestUI);
		return (null != instance && instance.isActive) ? instance.state : UIState.None;
	}

	/// <summary>
	/// 팝업 닫기.
	/// </summary>
	public static void Close()
	{
		QuickMatchRequestUI instance = MainUI.GetUI<QuickMatchRequestUI>(UI.QuickMatchRequestUI);
		if (null != instance)
		{
			instance.state = UIState.None;
			instance.onAnswer = null;
			instance.SetActive(false);
		}
	}
	#endregion

	public override bool Shuts()
	{
		OnClickCancel();
		return true;
	}

	/// <summary>
	/// (버튼) 확인.
	/// </summary>
	public void OnClickOk()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
		Answer(AnswerID.Ok);
	}

	/// <summary>
	/// (버튼) 취소.
	/// </summary>
	public void OnClickCancel()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		Answer(AnswerID.Cancel);
	}

	void Answer(AnswerID id)
	{
		if (null != onAnswer)
		{
			onAnswer(id);
		}
	}
}
