/*
 * Builds the pre-match versus view and fills it from a SetInfo. A caller can take the instance
 * from GetSetInfo, which makes one on first request, fill in its titles, emblems, data lines and
 * start callback, and then pass it to Apply together with the match data manager that supplies the
 * team names. Apply stores the SetInfo, fills the fields and shows the view, and the start button
 * later runs the stored callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

//-- Desc : the versus screen before a match: both teams' emblem, name and two data lines, and the start button
public class MatchStartUI : UIBase
{
	[SerializeField]	private Text	text_TopDataTitle	= null;
	[SerializeField]	private Text	text_BotDataTitle	= null;

	[SerializeField]	private Image	image_AwayEmblem	= null;
	[SerializeField]	private Text	text_AwayName		= null;
	[SerializeField]	private Text	text_AwayTopData	= null;
	[SerializeField]	private Text	text_AwayBotData	= null;

	[SerializeField]	private Image	image_HomeEmblem	= null;
	[SerializeField]	private Text	text_HomeName		= null;
	[SerializeField]	private Text	text_HomeTopData	= null;
	[SerializeField]	private Text	text_HomeBotData	= null;

	/// <summary>
	/// Holds the SetInfo last given to Apply or made by GetSetInfo; OnClickStart reads its callback
	/// from here.
	/// </summary>
	private SetInfo	setInfo;

	public class SetInfo
	{
		public string	topDataTitle;	//!< 윗줄 항목 이름
		public string	botDataTitle;	//!< 아랫줄 항목 이름

		public Sprite	awayEmblem;
		public string	awayTopData;
		public string	awayBotData;

		public Sprite	homeEmblem;
		public string	homeTopData;
		public string	homeBotData;

		/// <summary>
		/// Run by OnClickStart; if it is left null, the start button does nothing.
		/// </summary>
		public Action	onMatchStart;
	}

	//-- makes the view under parent
	public static MatchStartUI Load(GameObject parent)
	{
		MatchStartUI ui = MakeUI<MatchStartUI>(parent, new UIResc("Match", "MatchStartUI"), true, true);
		if (null != ui)
			ui.Init();
		return ui;
	}

	public SetInfo GetSetInfo()
	{
		if (null == setInfo)
			setInfo = new SetInfo();
		return setInfo;
	}

	public void Apply(Match.DataManager matchMgr, SetInfo setInfo)
	{
		// Stored before the null check, so Apply(null) drops the held info, leaves the view
		// unshown, and makes OnClickStart do nothing.
		this.setInfo = setInfo;
		if (null == setInfo)
			return;

		UIUtil.SetText(text_TopDataTitle, setInfo.topDataTitle);
		UIUtil.SetText(text_BotDataTitle, setInfo.botDataTitle);

		UIUtil.SetImage(image_AwayEmblem, setInfo.awayEmblem, true);
		UIUtil.SetText(text_AwayTopData, setInfo.awayTopData);
		UIUtil.SetText(text_AwayBotData, setInfo.awayBotData);

		UIUtil.SetImage(image_HomeEmblem, setInfo.homeEmblem, true);
		UIUtil.SetText(text_HomeTopData, setInfo.homeTopData);
		UIUtil.SetText(text_HomeBotData, setInfo.homeBotData);

		// Team names come from the data manager, not from the SetInfo; without a manager or team
		// manager, the name fields keep their earlier text.
		if (null != matchMgr && null != matchMgr.teamMgr)
		{
			UIUtil.SetText(text_AwayName, (null == matchMgr.teamMgr.awayTeam) ? string.Empty : matchMgr.teamMgr.awayTeam.teamName);
			UIUtil.SetText(text_HomeName, (null == matchMgr.teamMgr.homeTeam) ? string.Empty : matchMgr.teamMgr.homeTeam.teamName);
		}

		// The view is shown only after every field has been filled.
		SetActive(true);
	}

	public void OnClickStart()
	{
		if (null != setInfo && null != setInfo.onMatchStart)
			setInfo.onMatchStart();
	}
}
