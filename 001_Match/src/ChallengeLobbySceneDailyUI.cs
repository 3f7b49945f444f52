/*
 * Lobby widgets for daily content. Each ChallengeLobbyDailyContentUI shows one daily entry's title
 * and reward state and reports its contentTID when clicked. ChallengeLobbyDailyGroupUI wires every
 * child content widget under contentsRoot to forward those clicks through its own onClickContent.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Lorrotix.UI;
using Unit;
 
public class ChallengeLobbyDailyContentUI : UIBase
{
    [SerializeField] private UnitStringUI stringUI = null;
    [SerializeField] private Text text_Title = null;
    [SerializeField] private UILabel label_RewardState = null;
    
    public int contentTID;
	public System.Action<int> onClickContent;

    public void Apply(Challenge.DailyBase dailyBase)
    {
        if (null != stringUI)
        {
            stringUI.Apply();
        }

        // The id comes from the entry's info, not its attribute, so it is 0 until info has been
        // set on that entry.
        this.contentTID = dailyBase.info.contentTID;

        UIUtil.SetText(text_Title, Challenge.Utility.GetContentName(Challenge.Mode.Daily, dailyBase.info.contentTID));
        // A received reward shows string 960017 in green; otherwise the row shows 960016 in white.
        UIUtil.SetText(label_RewardState, (dailyBase.info.isReciveReward ? 960017 : 960016));
        ColorUnitUtility.SetColorUnit(label_RewardState, (dailyBase.info.isReciveReward ? ColorUnit.State.GREEN : ColorUnit.State.WHITE));
    }

	public void OnClickContent()
	{
	if(null != onClickContent)
	{
		onClickContent(contentTID);
	}
}
}
 
public class ChallengeLobbyDailyGroupUI : UIBase
{
    [SerializeField] private UnitStringUI stringUI = null;
    [SerializeField] private GameObject contentListPrefeb = null;
    [SerializeField] private GameObject contentsRoot = null;

    GameObjectPool pool;

	public System.Action<int> onClickContent;

    public override void Init()
    {
        base.Init();

        if (null != stringUI)
        {
            stringUI.Apply();
        }

        if(null != contentsRoot)
        {
            // Only a child whose contentTID is already 1 gets data, and it always receives the
            // first daily entry. This needs dailyList to hold at least one entry by the time Init
            // runs.
            ChallengeLobbyDailyContentUI[] contentUIs = contentsRoot.GetComponentsInChildren<ChallengeLobbyDailyContentUI>();
            foreach(ChallengeLobbyDailyContentUI contentUI in contentUIs)
            {
		// Assigned to every child, replacing any earlier handler.
		contentUI.onClickContent = OnClickContent;
                if (contentUI.contentTID == 1)
                {
                    contentUI.Apply(Singleton<ChallengeManager>.Inst.dailyList.lst[0]);
                }
            }
        }
    }

    public void Apply(ChallengeLobbySceneUI.SetInfo setInfo)
    {

    }

	public void OnClickContent(int contentTID)
	{
	if(null != onClickContent)
	{
		onClickContent(contentTID);
	}
}
}
