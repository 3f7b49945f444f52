using System;
using UnityEngine;
using UnityEngine.UI;

//-- Desc : one of the fixed overlays of the UI root (MainUI.SettingUI): the bar on top of a lobby screen with the screen's
//          title, the back and home buttons, the user's name and money and the menu buttons that open the user's boxes over
//          any scene (wired in its prefab); a scene shows it with Active and takes it away with Hide
public class MainTopUI : UIBase
{
	public static MainTopUI instance { get; set; }

	[SerializeField] private Text text_Title;
	[SerializeField] private Button button_Back;
	[SerializeField] private Button button_Home;
	[SerializeField] private GameObject go_UserInfo;
	[SerializeField] private Text text_AccountName;
	[SerializeField] private Text text_Gold;
	[SerializeField] private Text text_Cash;
	[SerializeField] private Text text_Mileage;

	private Action onBack;
	private Action onHome;
	private bool isBlockSceneChange;

	public override void Init()
	{
		base.Init();

		UIUtil.SetButtonAction(button_Back, OnClickBack);
		UIUtil.SetButtonAction(button_Home, OnClickHome);
	}

	#region *** STATIC ***
	//-- shows the bar with the title of a string id; onBack / onHome replace what the buttons do (null : the scene before / the main menu)
	public static void Active(int titleStringID, Action onBack = null, Action onHome = null)
	{
		Active(Manage.Utility.GetString(titleStringID), onBack, onHome);
	}

	public static void Active(string title, Action onBack = null, Action onHome = null)
	{
		if (null == instance)
			return;

		instance.Apply(title, onBack, onHome);
	}

	public static void Hide()
	{
		if (null != instance)
			instance.SetActive(false);
	}

	//-- the next ones change the bar shown last, until the next Active
	public static void HideBackButton()
	{
		if (null != instance)
			UIUtil.SetActive(instance.button_Back, false);
	}

	public static void DisableUserInfo()
	{
		if (null != instance)
			UIUtil.SetActive(instance.go_UserInfo, false);
	}

	public static void DisableHome()
	{
		if (null != instance)
			UIUtil.SetActive(instance.button_Home, false);
	}

	//-- shows the user's name and money again (after a reply changed them)
	public static void Refresh()
	{
		if (null != instance)
			instance.RefreshUser();
	}
	#endregion

	//-- while blocked, the back and home buttons do not leave the scene (e.g. while a match is being looked for)
	public void BlockSceneChange(bool value)
	{
		isBlockSceneChange = value;
	}

	public bool IsBlockSceneChange()
	{
		return isBlockSceneChange;
	}

	private void Apply(string title, Action back, Action home)
	{
		onBack = back;
		onHome = home;

		UIUtil.SetText(text_Title, title);
		UIUtil.SetActive(button_Back, true);
		UIUtil.SetActive(button_Home, true);
		UIUtil.SetActive(go_UserInfo, true);
		RefreshUser();

		SetActive(true);
		transform.SetAsLastSibling();
	}

	private void RefreshUser()
	{
		UserInfo userInfo = Singleton<UserInfo>.Inst;
		UIUtil.SetText(text_AccountName, userInfo.accountName);
		UIUtil.SetText(text_Gold, Manage.Utility.GetNumberString(userInfo.GetMoney(MoneyType.Gold)));
		UIUtil.SetText(text_Cash, Manage.Utility.GetNumberString(userInfo.GetMoney(MoneyType.Cash)));
		UIUtil.SetText(text_Mileage, Manage.Utility.GetNumberString(userInfo.GetMoney(MoneyType.Mileage)));
	}

	private void OnClickBack()
	{
		if (isBlockSceneChange)
			return;

		if (null != onBack)
			onBack();
		else
			AppScene.Back(false);
	}

	private void OnClickHome()
	{
		if (isBlockSceneChange)
			return;

		if (null != onHome)
			onHome();
		else
			AppScene.Load(SceneType.MainMenuScene);
	}

	#region *** MENU ***
	//-- the menu buttons (wired in the prefab): each opens its box over the scene
	public void OnClickUserInfo()
	{
		UserInfoBoxUI.Open();
	}

	public void OnClickOption()
	{
		OptionUI.Open();
	}

	public void OnClickMail()
	{
		MailInvenBoxUI.Open();
	}

	public void OnClickFriend()
	{
		FriendBoxUI.Open(FriendBox.MainTab.Friend);
	}

	public void OnClickMission()
	{
		MissionBoxUI.Open();
	}

	public void OnClickShop()
	{
		ShopIntroData data = ShopIntroTBL.GetData(ShopIntro.MainTop);
		ShopBox.SetInfo info = ShopBoxUI.GetSetInfo();
		info.Set((null == data) ? 0 : data.shopKind, (null == data) ? 0 : data.shopCategory);
		ShopBoxUI.Open(info);
	}
	#endregion
}
