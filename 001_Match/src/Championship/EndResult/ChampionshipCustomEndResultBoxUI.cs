/*
 * Shows the end-of-championship result popup for a custom room, built from a SetInfo that carries
 * room details, the first and second place players with their rewards, and the current player's
 * round progress. Open loads or reuses the popup through MainUI. Apply then stores the SetInfo and
 * fills in turn the room info, the current player's result line, both MVP names and the reward
 * counts, and only after that is the popup made visible. Winner and runner-up are recognised by
 * comparing each MVPInfo accountID with the signed-in UserInfo account. Closing clears the popup,
 * hides it and then runs the caller's onClose callback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

namespace Championship.EndResult
{
    /// <summary>
    /// One ranked player as the result popup shows it: account identity and level plus a reward
    /// item id and count. A rewardItemCount of zero or less hides that player's reward group.
    /// </summary>
    public class MVPInfo
    {
        public int accountID;
        public int accountLevel;
        public string accountName;

        public int rewardItemTID;
        public long rewardItemCount;
    }


    /// <summary>
    /// Input for one result popup. Both MVPInfo members start as fresh instances, so reading them
    /// meets null only if a caller assigns null.
    /// </summary>
    public class SetInfo
    {
        public MVPInfo winnerUserInfo = new MVPInfo();
        public MVPInfo secondWinnerUserInfo = new MVPInfo();

        public Match.PlayType playType;
        public int roomNumber;
        public string roomTitle;
        public string promoterName;
        public int roundOf;
        public int totalRound;
        public bool isAdvance;
        public System.Action onClose;

        /// <summary>
        /// True when the signed-in account matches the first-place account. A fresh MVPInfo has
        /// accountID 0, so the result depends on the caller having filled winnerUserInfo.
        /// </summary>
        public bool isWinner
        {
            get
            {
                return ( Singleton< UserInfo >.Inst.accountID == winnerUserInfo.accountID); 
            }
        }
        public bool isSecondWinner
        {
            get
            {
                return ( Singleton< UserInfo >.Inst.accountID == secondWinnerUserInfo.accountID );
            }
        }

        /// <summary>
        /// Replaces both MVPInfo objects with new ones instead of editing them, so other references
        /// to the old objects keep their values.
        /// </summary>
        public void Reset()
        {
            playType = Match.PlayType.Play;
            roomNumber = 0;
            roomTitle = string.Empty;
            promoterName = string.Empty;
            roundOf = 0;
            isAdvance = false;
            winnerUserInfo = new MVPInfo();
            secondWinnerUserInfo = new MVPInfo();
            onClose = null;
        }
    }
}

public class ChampionshipCustomEndResultBoxUI : UIBase
{

    [SerializeField]
    private Text text_RoomNumber = null;
    [SerializeField]
    private Text text_RoomTitle = null;
    [SerializeField]
    private Text text_PromoterTitle = null;
    [SerializeField]
    private Text text_PromoterName = null;
    [SerializeField]
    private Text text_MyLevelUserName = null;
    [SerializeField]
    private Text text_MyRound = null;
    [SerializeField]
    private Text text_WinnerUserName = null;
    [SerializeField]
    private Text text_WinnerGoldCount = null;
    [SerializeField]
    private Text text_SecondWinnerUserName = null;
    [SerializeField]
    private Text text_SecondWinnerGoldount = null;
    [SerializeField]
    private Text text_MyGoldount = null;
    [SerializeField]
    private Button button_Ok = null;
    [SerializeField]
    private GameObject go_Reward = null;
    [SerializeField]
    private GameObject go_NonReward = null;
    [SerializeField]
    private GameObject go_WinnerReward = null;
    [SerializeField]
    private GameObject go_SemiReward = null;
    [SerializeField]
    private PopupFrameUI popupFrameUI = null;
    [SerializeField]
    private Unit.UnitStringUI unitStringUI = null;

    [SerializeField]
    private int roomNumTitleInterval = 0;

    /// <summary>
    /// Set by Apply and read by every Apply step and by ClosePopup; it stays null until the first
    /// Apply.
    /// </summary>
    public Championship.EndResult.SetInfo setInfo;

    /// <summary>
    /// A null setInfo returns null and opens nothing. Apply runs before SetActive(true), so the
    /// content is filled before the popup becomes visible.
    /// </summary>
    public static ChampionshipCustomEndResultBoxUI Open(Championship.EndResult.SetInfo setInfo)
    {
        if (null == setInfo)
        {
            return null;
        }

        ChampionshipCustomEndResultBoxUI ui = MainUI.ActiveUI<ChampionshipCustomEndResultBoxUI>(
                UI.ChampionshipCustomEndResultBoxUI,
                new UIResc("Championship", "Custom", "ChampionshipCustomEndResultBoxUI"),
                920,
                false,
                false);

        if (null != ui)
        {
            ui.Apply(setInfo);
            ui.SetActive(true);
        }

        return ui;
    }

    /// <summary>
    /// Never returns null. With no popup loaded, or a loaded popup whose setInfo is null, it
    /// returns a new empty SetInfo, and changes to that object reach no popup.
    /// </summary>
    public static Championship.EndResult.SetInfo GetSetInfo()
    {
        ChampionshipCustomEndResultBoxUI ui = MainUI.GetUI<ChampionshipCustomEndResultBoxUI>( UI.ChampionshipCustomEndResultBoxUI);
        if( null != ui )
        {
            return ui.setInfo == null ? new Championship.EndResult.SetInfo() : ui.setInfo;
        }
        return new Championship.EndResult.SetInfo();
    }

    public static void Close()
    {
        ChampionshipCustomEndResultBoxUI ui = MainUI.GetUI<ChampionshipCustomEndResultBoxUI>( UI.ChampionshipCustomEndResultBoxUI);
        if( null != ui )
        {
            ui.ClosePopup();
        }
    }

    public override void Init()
    {
        base.Init();


        if (null != popupFrameUI)
        {
            popupFrameUI.Init();
        }
        if (null != unitStringUI)
        {
            unitStringUI.Init();
        }
        popupFrameUI.SetTitle( 950552 );
        Unit.UnitStringUI.Set( unitStringUI, 0, 950562 );
        Unit.UnitStringUI.Set( unitStringUI, 1, 900501 );
        Unit.UnitStringUI.Set( unitStringUI, 2, 950553 );
        Unit.UnitStringUI.Set( unitStringUI, 3, 950554 );
        Unit.UnitStringUI.Set( unitStringUI, 4, 950022 );
        Unit.UnitStringUI.Set( unitStringUI, 5, 950023 );
        Unit.UnitStringUI.Set( unitStringUI, 6, 950043 );
    }

    public override void Clear()
    {
        base.Clear();
    }

    /// <summary>
    /// Returns true after closing, so this popup reports every shut request as handled.
    /// </summary>
    public override bool Shuts()
    {
        ClosePopup();
        return true;
    }

    /// <summary>
    /// setInfo is stored first because each Apply step reads this.setInfo instead of taking a
    /// parameter.
    /// </summary>
    public void Apply(Championship.EndResult.SetInfo setInfo)
    {
        this.setInfo = setInfo;

        ApplyRoomInfo();
        ApplyProcessionResultNotify();
        ApplyMVPs();
        ApplyRewardItem();
    }

    /// <summary>
    /// Needs Apply to have run, since setInfo is read here without a null check. onClose runs after
    /// the popup is hidden.
    /// </summary>
    public void ClosePopup()
    {
        Clear();
        SetActive(false);
        if (null != setInfo.onClose)
        {
            setInfo.onClose();
        }
    }

    private void ApplyRoomInfo()
    {
        UIUtil.SetActive(text_RoomTitle, false);
        UIUtil.SetText(text_RoomNumber, Manage.Utility.GetStringFormat( 950018, setInfo.roomNumber ) );
        UIUtil.SetText(text_RoomTitle, setInfo.roomTitle);
        UIUtil.SetText(text_PromoterName, setInfo.promoterName);

        // Places the title just right of the room number's rendered text: x = number x +
        // preferredWidth + roomNumTitleInterval, e.g. 10 + 80 + 12 = 102. The y position is copied
        // from the number. The title is kept inactive while it moves and is enabled again
        // afterwards.
        Vector2 anchoredPosition = text_RoomNumber.rectTransform.anchoredPosition;
        anchoredPosition.x += ( text_RoomNumber.preferredWidth + roomNumTitleInterval );
        text_RoomTitle.rectTransform.anchoredPosition = anchoredPosition;
        UIUtil.SetActive(text_RoomTitle, true);
    }
    private void ApplyProcessionResultNotify()
    {
        // str_Text holds a string id and rewardItemCount holds the current player's own reward.
        // Only an advancing winner or runner-up gets a non-zero count; every other branch leaves
        // 0.
        int str_Text = 0x00;
        long rewardItemCount = 0;

        if (setInfo.isAdvance)
        {
            if (setInfo.isWinner)
            {
                str_Text = 950558; // 우승자
                rewardItemCount = setInfo.winnerUserInfo.rewardItemCount;
            }
            else if (setInfo.isSecondWinner)
            {
                str_Text = 950559; // 준우승자
                rewardItemCount = setInfo.secondWinnerUserInfo.rewardItemCount;
            }
            else // 다음 라운드 진출
            {
                str_Text = 950556;
            }
        }
        else if( setInfo.totalRound == 2 )
        {
            str_Text = 950079;
        }
        else
        {
            // On this path only the runner-up gets a different string; isWinner is not checked.
            str_Text = setInfo.isSecondWinner ? 950559 : 950557;
        }

        // roundOf 0 or 1 shows the string unformatted. With totalRound 2 the format argument is
        // the championship label when not advancing and roundOf otherwise. In all other cases it
        // is roundOf / 2 when not advancing, using integer division, so roundOf 8 gives 4 and
        // roundOf 3 gives 1.
        if( setInfo.roundOf == 1 || setInfo.roundOf == 0 )
        {
            UIUtil.SetText( text_MyRound, Manage.Utility.GetString( str_Text ) );
        }
        else if( setInfo.totalRound == 2 )
        {
            string championship = Manage.Utility.GetString( 950040 );
            UIUtil.SetText( text_MyRound, Manage.Utility.GetStringFormat( str_Text, !setInfo.isAdvance ?  championship : setInfo.roundOf.ToString() ) );
        }
        else
        {
            UIUtil.SetText( text_MyRound, Manage.Utility.GetStringFormat( str_Text, !setInfo.isAdvance ? ( setInfo.roundOf / 2 ) : setInfo.roundOf ) ); 
        }
      

        // Exactly one of the reward and no-reward groups is active. The count uses group
        // separators and no decimals, so 12345 becomes 12,345 under an en-US culture.
        UIUtil.SetActive( go_Reward, rewardItemCount > 0 );
        UIUtil.SetActive( go_NonReward, rewardItemCount <= 0 );
        UIUtil.SetText(text_MyGoldount, string.Format("{0:n0}", rewardItemCount));
    }


    private void ApplyRewardItem()
    {
        // Each MVP reward group appears only for a positive count, but both counts are still
        // written to their texts, so zero shows as 0.
        UIUtil.SetActive( go_WinnerReward, setInfo.winnerUserInfo.rewardItemCount > 0 );
        UIUtil.SetActive( go_SemiReward, setInfo.secondWinnerUserInfo.rewardItemCount > 0 );

        // The shown name comes from the signed-in UserInfo, not from setInfo.
        UIUtil.SetText( text_MyLevelUserName, Singleton< UserInfo >.Inst.accountName );
        UIUtil.SetText( text_SecondWinnerGoldount, string.Format( "{0:n0}", setInfo.secondWinnerUserInfo.rewardItemCount ) );
        UIUtil.SetText( text_WinnerGoldCount, string.Format( "{0:n0}", setInfo.winnerUserInfo.rewardItemCount ) );
    }

    private void ApplyMVPs()
    {
        ApplyMVPUnit(text_WinnerUserName, setInfo.winnerUserInfo);
        ApplyMVPUnit(text_SecondWinnerUserName, setInfo.secondWinnerUserInfo);
    }

    private void ApplyMVPUnit(Text text_UserName, Championship.EndResult.MVPInfo mvpItemInfo)
    {
        UIUtil.SetText(text_UserName, Manage.Utility.GetStringFormat( 950061, mvpItemInfo.accountLevel, mvpItemInfo.accountName ) );
    }

    /// <summary>
    /// The close and OK buttons both end in ClosePopup, so they behave the same.
    /// </summary>
    public void OnClickClose()
    {
        ClosePopup();
    }

    public void OnClickOk()
    {
        ClosePopup();
    }
}
