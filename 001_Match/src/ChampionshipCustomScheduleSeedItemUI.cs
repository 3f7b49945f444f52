/*
 * Draws one bracket match: both players, their scores, the tie-break labels under the scores, and
 * the colour of the connecting lines. Apply stores the match, then ApplyUser resolves both players
 * by seed number in the shared custom-mode member list. ApplyUser also decides whether the match
 * counts as ended, including byes. GetColorState then picks a line and score colour from the
 * winner and the local player's seed, and ApplyColor pushes it to every line and label. ApplyEmpty
 * resets the slot without a match.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Lorrotix.UI;
using Manage;
using Unit;

using DG.Tweening;

using ColorState = Lorrotix.UI.ColorUnit.State;

public class ChampionshipCustomScheduleSeedItemUI : UIBase {

    #region Variables
    /// <summary>
    /// Set by Apply before ApplyUser and GetColorState read it; both also handle it being null.
    /// </summary>
    private Championship.RoundMatch roundMatch;


    [SerializeField]
    private ChampionshipCustomScheduleUserItemUI ui_TopUser;
    [SerializeField]
    private ChampionshipCustomScheduleUserItemUI ui_BotUser;

    [SerializeField]
    private UILabel                 text_TopScore;
    [SerializeField]
    private UILabel                 text_BotScore;

    [SerializeField]
    private UILabel                 text_TopJudge;
    [SerializeField]
    private UILabel                 text_BotJudge;


    [SerializeField]
    private List<UISprite>          image_Lines;

    #endregion

    #region Properties
    private ChampionshipManager champMgr { get { return Singleton<ChampionshipManager>.Inst; } }
    #endregion


    #region 외부 호출
    /// <summary>
    /// The user texts are written before the colour is applied; the two steps share only this
    /// field.
    /// </summary>
    public void Apply(Championship.RoundMatch roundMatch) {
        this.roundMatch = roundMatch;

        ApplyUser();

        ApplyColor(GetColorState());
    }

    /// <summary>
    /// The score labels get a single space rather than an empty string. The judge labels are left
    /// as they are.
    /// </summary>
    public void ApplyEmpty() {
        
        if (null != ui_TopUser) {
            ui_TopUser.ApplyEmpty();
        }

        UIUtil.SetText(text_TopScore, " ");

        if (null != ui_BotUser) {
            ui_BotUser.ApplyEmpty();
        }

        UIUtil.SetText(text_BotScore, " ");

        ApplyColor(ColorState.Normal);
    }
    #endregion


    #region ApplyUser
    /// <summary>
    /// With no match, both seed numbers default to 0 and the winning seed to -1, so neither side
    /// can count as the winner.
    /// </summary>
    void ApplyUser() {
        int myRoundNo = champMgr.customMode.curRoundNo;
        int matchRoundNo = roundMatch == null ? 0 : roundMatch.roundNo;
        int winSeedNo = roundMatch == null ? -1 : roundMatch.winSeedNo;

        int topSeedNo = roundMatch == null ? 0 : roundMatch.topSeedNo;
        int topScore = roundMatch == null ? 0 : roundMatch.topScore;
        int topRecord = roundMatch == null ? 0 : roundMatch.topRecord;

        int botSeedNo = roundMatch == null ? 0 : roundMatch.botSeedNo;
        int botScore = roundMatch == null ? 0 : roundMatch.botScore;
        int botRecord = roundMatch == null ? 0 : roundMatch.botRecord;

        Championship.User topUser = champMgr.customMode.memberList.FindBySeedNo(topSeedNo);
        Championship.User botUser = champMgr.customMode.memberList.FindBySeedNo(botSeedNo);

        // 시드 번호 있는데 정보가 없으면 비트리.
        bool bTopBye = botSeedNo != 0 && botUser == null;
        // The flags are crosswise. A bottom seed with no member behind it gives the top side the
        // bye and the win, and the reverse holds for the bottom side.
        bool bBotBye = topSeedNo != 0 && topUser == null;
        bool bBye = bTopBye || bBotBye;

        // A bye counts as an ended match even when the match itself is not flagged as ended.
        bool bEndMatch = roundMatch != null && roundMatch.isMatchEnd;
        if (!bEndMatch) {
            bEndMatch = bBye ? true : false;
        }

        if (null != ui_TopUser) {
            // A side is the winner if it got the bye or its seed equals winSeedNo. For example,
            // with seeds 3 and 6 and winSeedNo 6, only the bottom side is the winner.
            ui_TopUser.Apply(myRoundNo, matchRoundNo, topUser, bEndMatch, bTopBye || (winSeedNo == topSeedNo));
        }
        if (null != ui_BotUser) {
            ui_BotUser.Apply(myRoundNo, matchRoundNo, botUser, bEndMatch, bBotBye || (winSeedNo == botSeedNo));
        }

        // Until the match ends, all four score and judge labels are cleared.
        if (!bEndMatch) {
            UIUtil.SetText(text_TopScore, string.Empty);
            UIUtil.SetText(text_BotScore, string.Empty);

            UIUtil.SetText(text_TopJudge, string.Empty);
            UIUtil.SetText(text_BotJudge, string.Empty);
        }
        else {
            if (bBye) {
                // 승점표시 안하는데.
                UIUtil.SetText(text_TopScore, "-");
                UIUtil.SetText(text_BotScore, "-");

                // Only the side that advanced by bye shows the 950141 label.
                UIUtil.SetText(text_TopJudge, bTopBye ? Manage.Utility.GetString(950141) : string.Empty);
                UIUtil.SetText(text_BotJudge, bBotBye ? Manage.Utility.GetString(950141) : string.Empty);
            }
            else {
                int topJudgeStrKey = 0;
                int botJudgeStrKey = 0;
                // The tie-break type picks one label key for both sides. FIELD is the exception:
                // each side keeps the key only if its own record is above 0. For example, with
                // topRecord 2 and botRecord 0, only the top side shows 950140 formatted with 2.
                switch (roundMatch.drawType) {
                    case Championship.DrawRecType.None:
                        topJudgeStrKey = 0;
                        botJudgeStrKey = 0;
                        break;
                    case Championship.DrawRecType.HR:
                        topJudgeStrKey = 950137;
                        botJudgeStrKey = 950137;
                        break;
                    case Championship.DrawRecType.HIT:
                        topJudgeStrKey = 950138;
                        botJudgeStrKey = 950138;
                        break;
                    case Championship.DrawRecType.SO:
                        topJudgeStrKey = 950139;
                        botJudgeStrKey = 950139;
                        break;
                    case Championship.DrawRecType.FIELD:
                        topJudgeStrKey = 0 >= topRecord ? 0 : 950140;
                        botJudgeStrKey = 0 >= botRecord ? 0 : 950140;
                        break;
                }

                UIUtil.SetText(text_TopScore, topScore.ToString());
                UIUtil.SetText(text_BotScore, botScore.ToString());

                // A key of 0 means no label. Otherwise the key's format string gets that side's
                // record.
                UIUtil.SetText(text_TopJudge, 0 >= topJudgeStrKey ? string.Empty : Manage.Utility.GetStringFormat(topJudgeStrKey, topRecord));
                UIUtil.SetText(text_BotJudge, 0 >= botJudgeStrKey ? string.Empty : Manage.Utility.GetStringFormat(botJudgeStrKey, botRecord));
            }
        }
    }
    #endregion

    #region 색상 처리

    /// <summary>
    /// Only the match's own ended flag is read here, not byes. An unended bye therefore keeps its
    /// lines in Custom0 while the user items already show it as ended. A top-side win gives Custom2
    /// if the seed is the local player's and Custom1 otherwise. A bottom-side win gives Custom4 or
    /// Custom3 in the same way. A winning seed that matches neither side leaves Custom0.
    /// </summary>
    ColorState GetColorState() {
        int winSeedNo = roundMatch == null ? -1 : roundMatch.winSeedNo;
        int topSeedNo = roundMatch == null ? 0 : roundMatch.topSeedNo;
        int botSeedNo = roundMatch == null ? 0 : roundMatch.botSeedNo;

        bool bEndMatch = roundMatch != null && roundMatch.isMatchEnd;

        ColorState eState = ColorState.Custom0;

        if (bEndMatch) {
            if (winSeedNo == topSeedNo) {
                eState = (topSeedNo == champMgr.customMode.userInfo.seedNo) ? ColorState.Custom2 : ColorState.Custom1;
            }
            else if (winSeedNo == botSeedNo) {
                eState = (botSeedNo == champMgr.customMode.userInfo.seedNo) ? ColorState.Custom4 : ColorState.Custom3;
            }
        }

        return eState;
    }

    /// <summary>
    /// Each target is null-checked, so any field left unassigned in the inspector is skipped.
    /// </summary>
    void ApplyColor(ColorState state) {
        if (null != image_Lines) {
            foreach (var line in image_Lines) {
                line.SetColorOption(state);
            }
        }

        if (null != text_TopScore) {
            text_TopScore.SetColorOption(state);
        }

        if (null != text_BotScore) {
            text_BotScore.SetColorOption(state);
        }

        if (null != text_TopJudge) {
            text_TopJudge.SetColorOption(state);
        }

        if (null != text_BotJudge) {
            text_BotJudge.SetColorOption(state);
        }
    }
    #endregion
}
