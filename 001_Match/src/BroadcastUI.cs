/*
 * Shows broadcast announcements one at a time in a banner. When nothing is playing, Update takes
 * one entry from BroadCastManager. Action then builds the entry's text from table data and starts
 * the FlowText animation. The flow-end callback hides the banner after delayTime and clears
 * isPlaying, which lets the next entry through. isPlaying is the only gate between these steps, so
 * the banner never shows two messages at once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Unit;

public class BroadcastUI : UIBase
{
    public static BroadcastUI instance { get; set; }

    private BroadCastManager bcMgr { get { return BroadCastManager.Inst; } }
    private bool isPlaying { get; set; }

    [SerializeField] private GameObject go_uiGroup;

    [SerializeField] private FlowText unit_FlowText;

    [SerializeField] private Text text_Desc;

    [SerializeField] private float delayTime = 2.0f;

    public override void Init()
    {
        base.Init();

        if (null != unit_FlowText)
        {
            // Clearing before adding keeps a repeated Init from registering OnFlowComplete twice.
            unit_FlowText.ClearFlowEndCallBack();
            unit_FlowText.AddFlowEndCallBack(OnFlowComplete);
        }

        // Starts hidden and idle so the first Update can take a message.
        DelayedComplete();
    }

    public void Update()
    {
        if (true == isPlaying)
            return;

        if (false == bcMgr.isUpdate)
            return;

        // Pop happens before the isActive check, so a broadcast taken while the UI is inactive is
        // dropped, not kept for later.
        BroadCastBase bcBase = bcMgr.Pop();

        if (null == bcBase)
            return;

        if (false == isActive)
            return;

        Action(bcBase);
    }

    private void Action(BroadCastBase bcBase)
    {
        if (null == bcBase)
            return;

        string defaultStr = GetBroadCaseMessage(bcBase);

        // With no text, isPlaying stays false and the next frame takes the next broadcast.
        if (true == string.IsNullOrEmpty(defaultStr))
            return;

        UIUtil.SetActive(go_uiGroup, true);
        UIUtil.SetText(text_Desc, defaultStr);

        if (null != unit_FlowText)
        {
            unit_FlowText.Play();
        }

        isPlaying = true;
    }

    private string GetBroadCaseMessage(BroadCastBase bcBase)
    {
        CommonBroadCastData data = CommonBroadCastTBL.GetData(bcBase.broadcastType);

        if (null == data)
            return null;

        int stringNo = 0;

        switch (bcBase.broadcastType)
        {
            case (int)BroadCastManager.eBroadCaseType.DOUBLE_EVENT_ON:
            case (int)BroadCastManager.eBroadCaseType.TRIPLE_EVENT_ON:
            case (int)BroadCastManager.eBroadCaseType.TRIGGER_EVENT_ON:
            case (int)BroadCastManager.eBroadCaseType.PERFECTIONIST_BONUS:
            case (int)BroadCastManager.eBroadCaseType.TROPHY_ON:
                {
                    // These five types carry extraValues as a country string, a boxed long value
                    // and a boxed int player key. The unboxing casts need exactly those types or
                    // they throw.
                    string country = bcBase.extraValues[0] as string;
                    long value = (long)bcBase.extraValues[1];
                    int playerKey = (int)bcBase.extraValues[2];

                    PlayerData pData = PlayerTBL.GetData(playerKey);
                    if (null == pData)
                        return null;

                    PlayerDefineKindData pdData = PlayerDefineKindTBL.GetData(pData.cardKindTID);
                    if (null == pdData)
                        return null;

                    string cardKind = pdData.name;
                    // Two-digit year with an apostrophe, e.g. year 1998 gives "'98".
                    string date = string.Format("'{0:00}", (pData.year % 100));
                    string name = pData.name;

                    // Arguments fill the table string in order: country, card kind, year, player
                    // name, value.
                    return Manage.Utility.GetStringFormat(data.stringNo, country, cardKind, date, name, value);
                }
        }

        return null;
    }

    private void OnFlowComplete()
    {
        // A zero or negative delay hides at once, while the default 2.0 keeps the banner up two
        // seconds after the flow ends. Invoke finds the method by name, so renaming
        // DelayedComplete breaks the delayed path.
        if (0.0f >= delayTime)
            DelayedComplete();
        else
            Invoke("DelayedComplete", delayTime);
    }

    private void DelayedComplete()
    {
        isPlaying = false;
        UIUtil.SetActive(go_uiGroup, false);
    }

    public static void Active(bool bActive)
    {
        if (null == instance)
            return;

        if (false == bActive)
        {
            // Hiding the group first means that on reactivation the banner stays hidden until
            // Action shows the next message.
            UIUtil.SetActive(instance.go_uiGroup, false);
        }

        UIUtil.SetActive(instance.gameObject, bActive);
    }
}
