using UnityEngine;

/// <summary>
/// 라인업 교체 UI : 교체 요청의 결과가 오면 Close 로 닫힌다.
/// </summary>
public class LineupChangeUI : UIBase
{
	[SerializeField] GameObject	goSelected;		//!< 고른 선수 표시.

	public bool	isCancel { get; private set; }		//!< 마지막으로 닫힐 때 고른 선수를 버렸는지.

	/// <summary>
	/// 교체 UI 닫기 (isCancel : 고른 선수 표시도 끈다).
	/// </summary>
	public static void Close(bool isCancel = true)
	{
		LineupChangeUI instance = MainUI.GetUI<LineupChangeUI>(UI.LineupChangeUI);
		if (null != instance)
			instance.OnClose(isCancel);
	}

	public override bool Shuts()
	{
		OnClose(true);
		return true;
	}

	void OnClose(bool isCancel)
	{
		this.isCancel = isCancel;
		if (isCancel && null != goSelected)
			goSelected.SetActive(false);
		SetActive(false);
	}
}
