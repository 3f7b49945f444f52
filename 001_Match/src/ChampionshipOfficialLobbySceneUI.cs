/*
 * Root UI of the official lobby. It holds the room list and interaction boards and forwards help
 * and reward button clicks to callbacks that the lobby scene sets.
 */
using Championship;
using UnityEngine;
using UnityEngine.UI;

public class ChampionshipOfficialLobbySceneUI : UIBase
{
	[SerializeField]
	private Button button_Participate;

	public ChampionshipOfficialLobbyListBoardUI listBoardUI;

	public ChampionshipOfficialInteractionBoardUI InteractionBoardUI;

	public System.Action onPopupHelp;

	public System.Action onPopupRewardInfo;

	public System.Action onPopupGeneration;

	public OfficialMode officialMgr => Singleton<ChampionshipManager>.Inst.officialMode;

	public void Apply()
	{
		// Neither board is applied unless both are present. The list board goes first, and its
		// setup already pushes the first room into the interaction board.
		if (!(null == listBoardUI) && !(null == InteractionBoardUI))
		{
			listBoardUI.Apply(this);
			InteractionBoardUI.Apply(this);
		}
	}

	public void Refresh()
	{
		if (null != listBoardUI)
		{
			listBoardUI.Refresh();
		}
	}

	public void OnOKSound()
	{
		AppSound.PlayUISound(UIEffectSound.Ok);
	}

	public void OnPopupHelp()
	{
		onPopupHelp?.Invoke();
	}

	public void OnPopupRewardInfo()
	{
		onPopupRewardInfo?.Invoke();
	}

	public void OnClickGeneration()
	{
		onPopupGeneration?.Invoke();
	}
}
