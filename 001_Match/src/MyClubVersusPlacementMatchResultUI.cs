/*
 * Shows the server's decision after a placement series ends: which versus type finished, the
 * record result and the bonus reward. Open leaves out the fourth argument that the other boxes
 * pass to ActiveUI. It then calls Init, Apply and SetActive(true) itself. Apply keeps the three
 * values as properties and shows only the marker for the given type. The static Close, Shuts and
 * the close button only hide the box.
 */
using MyClub;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 대전 배치 고사 결과창 : 배치 고사를 마친 대전 종류 (액션 / 하이라이트), 서버가 정한 결과와 보너스 보상.
/// </summary>
public class MyClubVersusPlacementMatchResultUI : UIBase
{
	[SerializeField] GameObject	goAction;			//!< 액션 대전 표시.
	[SerializeField] GameObject	goHighlight;		//!< 하이라이트 대전 표시.
	[SerializeField] Text		txtRecordResult;	//!< 배치 결과.
	[SerializeField] Text		txtBonusReward;		//!< 보너스 보상.

	public VersusType	versusType { get; private set; }
	public int			recordResult { get; private set; }
	public int			bonusReward { get; private set; }

	#region OPEN/CLOSE
	public static MyClubVersusPlacementMatchResultUI Open(VersusType versusType, int recordResult, int bonusReward)
	{
		// Because the trailing argument is left out here, the instance is made active explicitly
		// once it is filled.
		MyClubVersusPlacementMatchResultUI instance = MainUI.ActiveUI<MyClubVersusPlacementMatchResultUI>(UI.MyClubVersusPlacementMatchResultUI, new UIResc("MyClub", "MyClubVersusPlacementMatchResultUI"), 920);
		if (null != instance)
		{
			// Init runs again on every open, before Apply writes the new values.
			instance.Init();
			instance.Apply(versusType, recordResult, bonusReward);
			instance.SetActive(true);
		}
		return instance;
	}

	public static void Close()
	{
		MyClubVersusPlacementMatchResultUI instance = MainUI.GetUI<MyClubVersusPlacementMatchResultUI>(UI.MyClubVersusPlacementMatchResultUI);
		if (null != instance)
			instance.SetActive(false);
	}
	#endregion

	public override bool Shuts()
	{
		OnClickClose();
		return true;
	}

	/// <summary>
	/// Apply skips any reference that is null, so a missing text or marker does not stop the rest.
	/// </summary>
	public void Apply(VersusType versusType, int recordResult, int bonusReward)
	{
		this.versusType = versusType;
		this.recordResult = recordResult;
		this.bonusReward = bonusReward;

		// A type that is neither Action nor Highlight hides both markers.
		if (null != goAction) goAction.SetActive(versusType == VersusType.Action);
		if (null != goHighlight) goHighlight.SetActive(versusType == VersusType.Highlight);
		// Both numbers are shown raw; for example, a recordResult of 3 shows as "3".
		if (null != txtRecordResult) txtRecordResult.text = recordResult.ToString();
		if (null != txtBonusReward) txtBonusReward.text = bonusReward.ToString();
	}

	/// <summary>
	/// (버튼) 닫기.
	/// </summary>
	public void OnClickClose()
	{
		SetActive(false);
	}
}
