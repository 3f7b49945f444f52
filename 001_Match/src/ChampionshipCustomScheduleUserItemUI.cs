/*
 * Draws one player slot in the bracket: the name with level, the emblem, a marker for the local
 * player, and background and name colours for the match state. Apply writes the texts, then the
 * colour. When no user is given, ApplyUser picks one of three placeholder texts from the slot's
 * round number against the player's current round. ApplyEmpty is Apply with no user, round 0 and
 * no match state.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Lorrotix.UI;
using Manage.Emblem;
using Unit;

using DG.Tweening;

using ColorState = Lorrotix.UI.ColorUnit.State;

public class ChampionshipCustomScheduleUserItemUI : UIBase {

    #region Variables
    private Championship.User userData;

    [SerializeField]
    private UILabel                 text_UserName;
    [SerializeField]
    private UISprite                image_Emblem;
    [SerializeField]
    private UISprite                image_IsMy;

    [SerializeField]
    private List<UISprite>          image_Bgs;

    #endregion

    #region 외부 호출
    
    public void Apply(int curRoundNo, int matchRoundNo, Championship.User user, bool bEndMatch, bool bWinner) {
        ApplyUser(curRoundNo, matchRoundNo, user);

        // A missing user drives the empty colour and is never counted as the local player.
        ApplyColor(null == user, bEndMatch, bWinner, null != user ? user.isUser : false);
    }


    public void ApplyEmpty() {
        ApplyUser(0, 0, null);

        ApplyColor(true, false, false, false);
    }
    #endregion


    #region ApplyUser
    void ApplyUser(int curRoundNo, int matchRoundNo, Championship.User user) {
        if (null == user) {

            // 비트리인지 미정인지를 체크 해서 넘겨준다...

            if (matchRoundNo == 1) {
                UIUtil.SetText(text_UserName, 950094); 
            } else if (curRoundNo + 1 == matchRoundNo) {
                UIUtil.SetText(text_UserName, 950095); 
            } else {
                UIUtil.SetText(text_UserName, 950096); 
            }

            UIUtil.SetActive(image_Emblem, false);
            UIUtil.SetActive(image_IsMy, false);
        }
        else {
            UIUtil.SetActive(image_Emblem, true);
            
            UIUtil.SetActive(image_IsMy, user.isUser);

            // The name format gets the account level and then the account name.
            UIUtil.SetText(text_UserName, 950061, user.accountLV, user.accountName);

            UIUtil.SetImage(image_Emblem, Manage.Emblem.Utility.GetUserEmblem(user.emblemTID), true);
        }
    }
    #endregion


    #region 색상 처리
    void ApplyColor(bool bEmpty, bool bEndMatch, bool bWinner, bool isUser) {
        ColorState eState = ColorState.Custom0;

        // Once a match has ended, the slot is coloured only by the winner flag, so an empty slot
        // there is coloured as a loser unless it is flagged as the winner. Before the match ends,
        // a filled slot keeps Custom0.
        if (bEndMatch) {
            if (bWinner) {
                if (isUser) {
                    eState = ColorState.Custom4;       // 자신이면서 승자인경우
                } else {
                    eState = ColorState.Custom3;       // 다른 사람이 승자인 경우
                }
            }
            else {
                eState = ColorState.Custom2;       // 패배자
            }
        }
        else {  // 다음 라운드 대기
            if (bEmpty) {
                eState = ColorState.Custom1;       // 미정인경우 
            }
        }

        if (null != image_Bgs) {
            foreach (var bg in image_Bgs) {
                bg.SetColorOption(eState);
            }
        }
      
        if (null != text_UserName) {
            text_UserName.SetColorOption(eState);
        }
    }

    #endregion
}
