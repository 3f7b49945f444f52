using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 막대 그래프 : min ~ max 사이 값을 막대와 숫자로 표시.
/// </summary>
public class BarGraph : UIBase
{
	[SerializeField] Slider			sliderBar;		//!< 막대.
	[SerializeField] Text			txtValue;		//!< 값.
	[SerializeField] ColorSetter	colorSetter;	//!< 막대 색.

	/// <summary>
	/// 지금 값.
	/// </summary>
	public float value { get; private set; }

	/// <summary>
	/// 값 설정.
	/// </summary>
	public void SetValue(float min, float max, float value)
	{
		this.value = value;

		float rate = (max > min) ? Mathf.Clamp01((value - min) / (max - min)) : 0f;
		UIUtil.SetSlider(sliderBar, rate);
		UIUtil.SetText(txtValue, Mathf.RoundToInt(value).ToString());
	}

	/// <summary>
	/// 막대 색 설정.
	/// </summary>
	public void SetColor(ColorSetter.State state)
	{
		if (null != colorSetter)
		{
			colorSetter.SetColor(state);
		}
	}
}
