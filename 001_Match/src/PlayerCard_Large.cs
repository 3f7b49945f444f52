/*
 * Holds two detail cards and shows the one chosen by the card kind's resource data. SetPlayer
 * passes the player to both cards, then activates only the card whose index equals cardKindType,
 * e.g. type 1 shows cards[1] and hides cards[0].
 */
using UnityEngine;
using UnityEngine.UI;
using Unit;

// 大きいカードの場合
// 各2パターンのカードを用意し、カードの状態に応じて見せるカードを切り替える
public class PlayerCard_Large : PlayerCard_Mini
{
    [SerializeField]
    private PlayerCard_Detail[] cards = new PlayerCard_Detail[2]; // 0=タイル表示、1=上半分表示

    // カード情報
    public override void SetPlayer(int cardTID)
    {
        SetPlayer(PlayerFactory.BuildNewCard(cardTID, cardTID));
    }

    public override void SetPlayer(PlayerBase pb)
    {
        base.SetPlayer(pb);
        if (pb == null) return;

        PlayerCardResouceData resData = PlayerCardResouceTBL.GetData(pb.cardKindTID);
        if (resData == null) return;
        // Exactly two slots are handled, and unassigned ones are skipped.
        for (int i = 0; i < 2; ++i)
        {
            if (null != cards[i])
            {
                cards[i].SetPlayer(pb);
                UIUtil.SetActive(cards[i], i == (int)resData.cardKindType);
            }
        }
    }
    /// <summary>
    /// The listener goes on both inner cards, not on this card, so each call adds it once more to
    /// each card.
    /// </summary>
    public void SetClickCard(UnityEngine.Events.UnityAction<PlayerBase> onClickAction)
    {
        if (onClickAction == null) return;
        for (int i = 0; i < cards.Length; ++i)
        {
            cards[i].onClickCard.AddListener(onClickAction);
        }
    }
}
