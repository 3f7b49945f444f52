using UnityEngine;

//-- Desc : the frame of a box that slides in from the right; closing it hides the box that holds it
public class RightSlideFrameUI : MonoBehaviour
{
	[SerializeField]	private RectTransform	rt_Frame	= null;	//!< 슬라이드 되는 판

	private Vector2	openPosition;	//!< 열린 위치 (프리팹 위치)

	private Vector2 closePosition
	{
		get { return openPosition + new Vector2((null == rt_Frame) ? 0f : rt_Frame.sizeDelta.x, 0f); }
	}

	public void Init()
	{
		if (null == rt_Frame)
			return;

		openPosition = rt_Frame.anchoredPosition;
		rt_Frame.anchoredPosition = closePosition;
	}

	public void Open()
	{
		gameObject.SetActive(true);
		if (null != rt_Frame)
			rt_Frame.anchoredPosition = openPosition;
	}

	public void Close()
	{
		if (null != rt_Frame)
			rt_Frame.anchoredPosition = closePosition;

		UIBase box = GetComponentInParent<UIBase>();
		if (null != box)
			box.SetActive(false);
		else
			gameObject.SetActive(false);
	}
}
