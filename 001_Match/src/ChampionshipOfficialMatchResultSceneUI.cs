/// <summary>
/// Match-result sub-scene UI whose help and reward-confirm buttons only invoke callbacks set by the
/// owning scene; Apply does nothing.
/// </summary>
public class ChampionshipOfficialMatchResultSceneUI : UIBase
{
	public System.Action onOpenHelpPopup;

	public System.Action onOpenRewardConfirmPopup;

	public void Apply()
	{
	}

	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}

	public void OnClickHelpButton()
	{
		onOpenHelpPopup?.Invoke();
	}

	public void OnClickRewardConfirmButton()
	{
		onOpenRewardConfirmPopup?.Invoke();
	}
}
