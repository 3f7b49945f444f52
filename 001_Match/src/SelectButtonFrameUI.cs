using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 둘 중 하나를 고르는 버튼 틀 : 두 이름과 어느 쪽이 선택됐는지 표시.
/// </summary>
public class SelectButtonFrameUI : UIBase
{
	[SerializeField] Text			txtFirst;		//!< 첫째 이름.
	[SerializeField] Text			txtSecond;		//!< 둘째 이름.
	[SerializeField] GameObject		goFirstSelect;	//!< 첫째 선택 표시.
	[SerializeField] GameObject		goSecondSelect;	//!< 둘째 선택 표시.

	public override void Init()
	{
		base.Init();

		UIUtil.SetActive(goFirstSelect, false);
		UIUtil.SetActive(goSecondSelect, false);
	}

	/// <summary>
	/// 두 이름 (스트링 TID) 과 선택 적용 : isSecond 면 둘째 선택.
	/// </summary>
	public void Apply(int firstStringTID, int secondStringTID, bool isSecond)
	{
		UIUtil.SetText(txtFirst, firstStringTID);
		UIUtil.SetText(txtSecond, secondStringTID);

		UIUtil.SetActive(goFirstSelect, !isSecond);
		UIUtil.SetActive(goSecondSelect, isSecond);
	}
}
