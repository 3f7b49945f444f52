/*
 * A detail card that, after the mini card's setup, resets its tendency, skill, training and
 * display parts, hides the lock, training and damage toggles, and then shows either club info or
 * the condition.
 */
using Lorrotix.UI;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Unit;

// 確定情報付きカードの場合
public class PlayerCard_Detail : PlayerCard_Mini
{
    // カード情報
    public override void SetPlayer(int cardTID)
    {
        // Builds a new card, passing the table ID for both factory arguments.
        SetPlayer(PlayerFactory.BuildNewCard(cardTID, cardTID));
    }

    public override void SetPlayer(PlayerBase pb)
    {
        base.SetPlayer(pb);

        // Stops when the base setup leaves no player.
        if (null == playerBase)
        {
            return;
        }

        SetTendency(false);
        SetSkill(0);
        SetTraining(0);
        SetOverall(true);
        SetHand();
        SetTeamUnit();
        SetPlayerUnit();
        SetCardKind();
        SetCardBG(true);

        UIUtil.SetActive(toggle_Lock,   false);
        UIUtil.SetActive(toggle_Training, false);
        UIUtil.SetActive(toggle_Damaage,  false);

        // Club-owned players show club info. Otherwise only the condition is applied.
        if (null != pb.myClubInfo)
        {
            SetMyClubInfo(pb);
        }
        else
        {
            // PlayerMiniUI側で適用されているので注意
            // トレに行って帰ってくると名前などが消えるバグ対応
            SetCondition(pb.conditionState);
        }
    }
}
