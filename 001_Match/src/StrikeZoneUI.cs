using UnityEngine;

/// <summary>
/// 스트라이크 존 표시 (투수/타자 컨트롤 UI 안).
/// </summary>
public class StrikeZoneUI : UIBase
{
	[SerializeField]
	private RectTransform	rtZone;		//!< 존 영역.
}
