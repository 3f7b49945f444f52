using UnityEngine;

//-- Desc : one of the fixed overlays of the UI root (MainUI.SettingUI): the mark drawn around a card while it is held down
//          (a long press is on its way); isPlay while it is shown
public class LongTouchUI : UIBase
{
	public static LongTouchUI instance { get; set; }

	[SerializeField] private RectTransform rt_Frame;

	public bool isPlay { get; private set; }

	public override void Init()
	{
		base.Init();
		isPlay = false;
	}

	#region *** STATIC ***
	//-- shows the mark over the held object: its world position and its size on the screen
	public static void Active(Vector3 position, float width, float height)
	{
		if (null == instance)
			return;

		instance.Play(position, width, height);
	}

	public static void Inactive()
	{
		if (null == instance)
			return;

		instance.isPlay = false;
		instance.SetActive(false);
	}
	#endregion

	private void Play(Vector3 position, float width, float height)
	{
		RectTransform frame = (null != rt_Frame) ? rt_Frame : rectTransform;
		if (null != frame)
		{
			frame.position = position;
			frame.sizeDelta = new Vector2(width, height);
		}

		isPlay = true;
		SetActive(true);
		transform.SetAsLastSibling();
	}
}
