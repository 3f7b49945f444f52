/*
 * Guide overlay. Open activates it through MainUI, and Apply stores a close callback and fills the
 * emblem, menu, friend and content parts with title and value strings. OnClose hides the overlay
 * and then runs that callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuGuideUI : UIBase
{
	[SerializeField] Image image_BackGround;
	[SerializeField] GuidePartsUI emblemUI;
	[SerializeField] GuidePartsUI menuUI;
	[SerializeField] GuidePartsUI friendUI;
	[SerializeField] GuidePartsUI contentUI;

	public Action onClose;

	public override void Init()
	{
		base.Init();
	}

	public void Apply(Action onClose)
    {
		this.onClose				= onClose;
		// Each part is optional: a missing reference is skipped, and no image name is passed.
		if (emblemUI != null)
		{
			emblemUI.Apply(string.Empty, Manage.Utility.GetString(992006), Manage.Utility.GetString(992007));
		}

		if (menuUI != null)
		{
			menuUI.Apply(string.Empty, Manage.Utility.GetString(992008), Manage.Utility.GetString(992009));
		}

		if (friendUI != null)
		{
			friendUI.Apply(string.Empty, Manage.Utility.GetString(992010), Manage.Utility.GetString(992011));
		}

		if (contentUI != null)
		{
			contentUI.Apply(string.Empty, Manage.Utility.GetString(992012), Manage.Utility.GetString(992013));
		}
	}

	/// <summary>UI를 특정 대상UI에 붙이기</summary>
	public void AttatchUI(GuidePartsUI ui, Transform attatchTarget)
    {
		if(ui == null || attatchTarget == null)
        {
			return;
        }

		// Parenting to the target, zeroing the local position, then reparenting keeps the target's
		// world position while the part stays under this guide.
		ui.transform.parent				= attatchTarget;
		ui.transform.localPosition		= Vector3.zero;
		ui.transform.parent				= this.transform;
	}

	/// <summary>UI 닫기</summary>
	public void OnClose()
    {
		SetActive(false);

		if(onClose != null)
        {
			onClose();
        }
    }

	/// 가이드UI 띄우기
	public static void Open(Action onClose)
	{
		MainMenuGuideUI ui				= MainUI.ActiveUI<MainMenuGuideUI> ( UI.MainMenuGuideUI, new UIResc("MainMenu", "MainMenuGuideUI"), 950, true);
		if ( null != ui ) ui.Apply(onClose);
	}
}
