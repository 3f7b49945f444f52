/*
 * Fills a league lineup card for one player and team. Apply hides the card for an empty slot.
 * Otherwise it sets the position label and batting order on the player widget, applies the team
 * widget, refreshes the base card and hooks a long press that opens the player detail box.
 */
using UnityEngine;
using NaughtyAttributes;
using Coffee.UIEffects;
using DG.Tweening;
using Unit;


public class LeagueLineupCardItemUI : BaseLineupCardUI
{
    [SerializeField] UnitPlayerUI unitPlayer = null;
    [SerializeField] UnitTeamUI unitTeam = null;

    int teamTID = 0;
    public System.Action<PlayerBase> onLongClick;
    public void Apply(PlayerBase pb, int teamTID)
    {
        base.Apply(pb, true);

        // Stored before the null check, so an empty slot still keeps the team id.
        this.teamTID = teamTID;
        if (null == pb)
        {
            if (null != unitPlayer)
            {
                unitPlayer.SetActive(false);
            }

            if (null != goCardRoot)
            {
                goCardRoot.SetActive(false);
            }
            return;
        }

        if (null != unitPlayer)
        {
            unitPlayer.SetActive(true);

            // Hitters, and pitchers in slots 0 to 4, use the short call; a pitcher in slot 7 also
            // passes its slot index to the longer overload.
            if (!pb.isPitcher || pb.slotIndex < 5)
            {
                unitPlayer.SetPlayerLineupPosition(pb.position, !pb.isPitcher);
            }
            else
            {
                unitPlayer.SetPlayerLineupPosition(pb.position, pb.slotIndex, !pb.isPitcher, pb.isPitcher, false);
            }

            // Starting pitchers, and hitters whose position is not Max, show slotIndex + 1 (slot 0
            // shows 1); everyone else gets -1.
            if ((pb.isPitcher && PlayerPosition.SP == pb.position) || (!pb.isPitcher && PlayerPosition.Max != pb.position))
            {
                unitPlayer.SetPlayerLineupBattingNo(pb.slotIndex + 1);
            }
            else
            {
                unitPlayer.SetPlayerLineupBattingNo(-1);
            }
        }

        if (null != unitTeam && 0 < teamTID)
        {
            unitTeam.Apply(teamTID);
        }

        SetNormalCard();
        RefreshCard();
        // Removing first keeps repeated Apply calls from stacking the handler.
        normalCardUI.onLongPress.RemoveListener(OnLongPressEvent);
        normalCardUI.onLongPress.AddListener(OnLongPressEvent);
    }
    void OnLongPressEvent(PlayerBase playerBase)
    {
        if (null == playerBase)
            return;

        // Opens the detail box in Stat mode as a player who is not the user's own; closing it
        // refreshes this card.
        var info = PlayerDetailBoxUI.setInfo;
        info.isMyPlayer = false;
        info.pBase = playerBase;
        info.currType = PlayerDetailBoxUI.UIType.Stat;
        info.onClose = RefreshCard;

        PlayerDetailBoxUI.Open(info);
    }
}
