using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 설정 : 게임이 읽는 설정 (GameSetting, PlayerPrefs 에 남아 다음 실행에도 그대로) 을 버튼 하나에 하나씩, 누를 때마다 다음 값으로 바꿈.
/// </summary>
public class OptionUI : UIBase
{
	/// <summary>
	/// 버튼 순서의 설정 : 사운드, 진동, 경기 조작, 화면, 상대 이모티콘.
	/// </summary>
	private static readonly SettingType[] settings =
	{
		SettingType.Play_BGM, SettingType.Play_EFFECT, SettingType.Play_COMMENTARY, SettingType.Play_CHEERSONG,
		SettingType.Vibrate,
		SettingType.PlayOptionAutoTracking, SettingType.PlayOptionCatcherLead, SettingType.PlayOptionAutoDefense, SettingType.PlayOptionAutoRunning,
		SettingType.PB_ControlType, SettingType.Ingame_Speed_3X,
		SettingType.GraphicQuality, SettingType.StadiumQuality, SettingType.NameCard, SettingType.PlaneShadowDrawing,
		SettingType.Camera_Bloom, SettingType.Camera_ColorGrading, SettingType.Camera_DOF,
		SettingType.EmoticonOnOff,
	};

	#region Serialize
	[SerializeField] private PopupFrameUI	frameUI			= null;		//!< ui 프레임.
	[SerializeField] private Button[]		button_Settings	= null;		//!< 설정 버튼 (settings 순서).
	[SerializeField] private Text[]			text_Settings	= null;		//!< 설정 값 (settings 순서).
	#endregion Serialize

	#region UI
	public static OptionUI Open()
	{
		var ret = MainUI.ActiveUI<OptionUI>(UI.OptionUI, new UIResc("In_Common", "BoxUI", "OptionUI"), 920, true);
		if (null != ret)
			ret.Apply();

		return ret;
	}
	#endregion UI

	public override void Init()
	{
		base.Init();

		if (null != frameUI)
			frameUI.Init();

		for (int i = 0; i < button_Settings.Length && i < settings.Length; ++i)
		{
			SettingType type = settings[i];
			UIUtil.SetButtonAction(button_Settings[i], () => OnClickSetting(type));
		}
	}

	public override bool Shuts()
	{
		SetActive(false);
		return true;
	}

	public void Apply()
	{
		for (int i = 0; i < text_Settings.Length && i < settings.Length; ++i)
			UIUtil.SetText(text_Settings[i], string.Format("{0} : {1}", settings[i], GameSetting.GetSetting_Int(settings[i])));
	}

	/// <summary>
	/// 설정 버튼 클릭됨 : 다음 값 (끄기 / 켜기, 화질은 낮음 / 중간 / 높음) 으로 바꾸고 소리에 바로 적용함.
	/// </summary>
	private void OnClickSetting(SettingType type)
	{
		AppSound.PlayUISound(UIEffectSound.Ok);

		bool isQuality = SettingType.GraphicQuality == type || SettingType.StadiumQuality == type;
		int count = isQuality ? System.Enum.GetValues(typeof(GameSetting.GraphicQuality)).Length : 2;
		GameSetting.UpdateSetting(type, (GameSetting.GetSetting_Int(type) + 1) % count);

		AppSound.ApplySound();
		Apply();
	}

	/// <summary>
	/// (이벤트) 닫기 버튼 클릭됨.
	/// </summary>
	public void OnClickClose()
	{
		AppSound.PlayUISound(UIEffectSound.Cancel);
		SetActive(false);
	}
}
