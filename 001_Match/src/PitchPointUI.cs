using UnityEngine;

/// <summary>
/// 투구 (예측) 지점 선택 : 존 위의 피커 위치.
/// </summary>
public class PitchPointUI : UIBase
{
	[SerializeField]
	private RectTransform	rtPicker;	//!< 피커.

	/// <summary>
	/// 피커 위치 (월드).
	/// </summary>
	public Vector3 pickerPos { get { return (null != rtPicker) ? rtPicker.position : Vector3.zero; } }
}
