using UnityEngine;

/// <summary>
/// 투구 (예측) 지점 선택 : 존 위의 피커 위치.
/// </summary>
public class PitchPointUI : UIBase
{
	[SerializeField]
	private RectTransform	rtPicker;	//!< 피커.

	private int				course = (int)PitchCourse.Center;	//!< 고른 코스 (PitchCourse, 존의 3x3 칸).

	/// <summary>
	/// 피커 위치 (월드).
	/// </summary>
	public Vector3 pickerPos { get { return (null != rtPicker) ? rtPicker.position : Vector3.zero; } }

	/// <summary>
	/// 고른 지점 (스트라이크 존 좌표) : 코스 칸의 가운데 (PlayerAttribute.GetRandomPitchPos 의 칸 나눔).
	/// </summary>
	public Vector2 point
	{
		get
		{
			Rect zone = Match.MatchUtility.strikeZoneSize;
			return new Vector2(zone.width / 3f * (course % 3 - 1), zone.height / 3f * (2 - course / 3) + zone.yMin + zone.height / 6f);
		}
	}

	/// <summary>
	/// 코스 선택 (button_Course0 .. 8 : PitchCourse 순서, 왼쪽 위부터) : 피커를 그 칸으로.
	/// </summary>
	public void OnClickCourse(int index)
	{
		course = index;
		if (null != rtPicker)
			rtPicker.localPosition = new Vector3(course % 3 - 1, 1 - course / 3, 0f);
	}
}
