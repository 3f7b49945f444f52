/*
 * Plays a staged reveal for newly gained cards, driven by curState. State 0 shows the base effect.
 * State 1 fills the player panel from the first card. State 2 lays the cards out in pages of
 * ui_Cards.Length. Any later state calls onClose. OnClickNext moves between states, but only after
 * OnSkipable has been called. Each card page clears that permission again, so the next step must
 * be unlocked again before a tap counts.
 */
using UnityEngine;
using System.Collections.Generic;

using Lorrotix.UI;
using Lorrotix.UI.TweenUIEffect;

using Manage;
using Utility = Manage.Utility;

using UnityEngine.U2D;
using Unit;
using UnityEngine.UI;

public class GoodCardFX : UIBase
{
    [SerializeField] GameObject go_BaseFX;
    [SerializeField] GameObject go_OpenFX;
    [SerializeField] GameObject go_SpecialFX;

    [SerializeField] RectTransform rt_CardLayout;
    [SerializeField] CardItem[] ui_Cards; 

    [SerializeField] PlayerInfo ui_PlayerInfo;

    
    /// <summary>
    /// Invoked when the reveal runs past the card pages. Nothing happens if it is unset.
    /// </summary>
    public System.Action onClose { get; set; }

    List<PlayerBase> newCards { get; set; }
    int curState { get; set; }
    /// <summary>
    /// Index of the next card to show. It grows by ui_Cards.Length per page, even when some slots
    /// stay empty.
    /// </summary>
    int curIndex { get; set; }
    bool isSkipable { get; set; }

    public override void Init()
    {
        base.Init();

        for(int i = 0; i < ui_Cards.Length; ++i)
        {
            ui_Cards[i].Init();
        }
    }

    /// <summary>
    /// Resets to state 0 with the skip locked. Cards are not drawn until OnClickNext reaches state
    /// 2.
    /// </summary>
    public void Apply(List<PlayerBase> newCards)
    {
        this.newCards = newCards;
        curIndex = 0;
        curState = 0;
        isSkipable = false;
        if (this.newCards == null)
            return;

        SetActiveGroup();
    }

    public void Refresh()
    {
        SetActiveGroup();

        switch (curState)
        {
            // State 0 only shows the base effect group, which SetActiveGroup above has already
            // done.
            case 0:
                break;
            case 1:
                ApplySpecialStep();
                break;
            case 2:
                ApplyCardOpenStep();
                return;
            default:
                OnClose();
                break;

        }
    }

    /// <summary>
    /// Exactly one effect group is active for states 0–2, and none for any later state.
    /// </summary>
    void SetActiveGroup()
    {
        UIUtil.SetActive(go_BaseFX, 0 == curState);
        UIUtil.SetActive(go_OpenFX, 1 == curState);
        UIUtil.SetActive(go_SpecialFX, 2 == curState);
    }

    void ApplySpecialStep()
    {
        if (ui_PlayerInfo == null){
            return;
        }

        if (this.newCards == null || this.newCards.Count <= 0)
            return;

        ui_PlayerInfo.Apply(newCards[0]);
    }

    void ApplyCardOpenStep()
    {
        isSkipable = false;

        // Fewer than five cards left keeps full size; otherwise the layout is shrunk to 0.8. With
        // 7 cards and five slots, the first page sees 7 and is scaled down. The second page sees 2
        // and is full size.
        if (newCards.Count - curIndex < 5)
        {
            rt_CardLayout.localScale = Vector3.one;
        }
        else
        {
            rt_CardLayout.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }

        for (int i = 0; i < ui_Cards.Length; ++i)
        {
            ui_Cards[i].SetActive(false);
            // Slots past the end of the list stay hidden, but curIndex still advances for them.
            if (curIndex < newCards.Count)
            {
                ui_Cards[i].SetActive(true);
                ui_Cards[i].Apply(newCards[curIndex]);
            }
            curIndex++;
        }
        // Asks the layout to recalculate after cards were shown or hidden and the scale changed.
        LayoutRebuilder.MarkLayoutForRebuild(rt_CardLayout);
    }

    void OnClose()
    {
        if(onClose == null)
        {
            return;
        }
        onClose();
    }

    public void OnClickNext()
    {
        if (newCards == null || !isSkipable)
            return;

        // The state stays at 2 while cards remain and advances otherwise. With 7 cards and five
        // slots, curIndex is 5 after the first page, so the state stays 2. After the second page
        // curIndex is 10, so the state becomes 3 and Refresh calls OnClose.
        curState = (curState == 2 && curIndex < newCards.Count) ? curState : curState + 1;
        Refresh();
    }

    public void OnSkipable()
    {
        isSkipable = true;
    }

    /// <summary>
    /// One card slot with its two sets of rarity effects. It is filled from the inspector.
    /// </summary>
    [System.Serializable]
    public class CardItem
    {
        public UnitCardUI unit_Card;
        public GameObject[] go_NormalFX;
        public GameObject[] go_GoodFX;

        public void Init()
        {
            for(int i = 0; i < go_NormalFX.Length; ++i)
            {
                UIUtil.SetActive(go_NormalFX[i], false);
            }

            for(int i = 0; i < go_GoodFX.Length; ++i)
            {
                UIUtil.SetActive(go_GoodFX[i], false);
            }
        }

        public void Apply(PlayerBase card)
        {
            // Clears both effect sets first so nothing carries over from the card shown earlier.
            for(int i = 0; i < go_NormalFX.Length; ++i)
            {
                UIUtil.SetActive(go_NormalFX[i], false);
            }

            for (int i = 0; i < go_GoodFX.Length; ++i)
            {
                UIUtil.SetActive(go_GoodFX[i], false);
            }


            var tempData = PlayerCardEffectTBL.GetData(card.cardKindTID);

            // Without an effect table row, the method returns before unit_Card.Apply, so this
            // slot's card view is not updated for the new card.
            if (tempData == null)
                return;



            unit_Card.Apply(card);
            unit_Card.detailCard.transform.localPosition = Vector3.zero;

            // Normal effects show only for NORMA_EFFECT and good effects only for SPECIAL_EFFECT.
            // Any other effectType leaves both off.
            for(int i = 0; i < go_NormalFX.Length; ++i)
            {
                UIUtil.SetActive(go_NormalFX[i], tempData.effectType == (int)PlayerCardEffectType.NORMA_EFFECT);
            }

            for (int i = 0; i < go_GoodFX.Length; ++i)
            {
                UIUtil.SetActive(go_GoodFX[i], tempData.effectType == (int)PlayerCardEffectType.SPECIAL_EFFECT);
            }
        }

        public void SetActive(bool bActive)
        {
            if (null == unit_Card)
                return;
            UIUtil.SetActive(unit_Card, bActive);
        }

    }


    [System.Serializable]
    public class PlayerInfo
    {
        public Lorrotix.UI.UISprite image_Emblem;
        public Lorrotix.UI.UILabel  text_PlayerInfo;

        public GameObject go_PitcherGroup;
        public GameObject go_BatterGroup;

        public void Apply(PlayerBase card)
        {

            TeamResourceData tempData = null;
            tempData = TeamResourceTBL.GetData(Utility.GetTeamTIDFromTeamGroupTID(card.teamGroupTID));
            // The emblem is only set when team data exists. Otherwise the previous sprite stays.
            if(tempData != null)
            {
                SpriteAtlas atlas = Manage.Utility.GetAtlasTeamMark430();
                UIUtil.SetImage(image_Emblem, atlas.GetSprite(tempData.emblem_430), false);
            }



            bool isPitcher = card.isPitcher;
            // Both position and hand text are built, then joined as position, location and hand
            // with " - " between them.
            string strPostion = Utility.GetString((isPitcher == true) ? 900038 : 900063);
            string strHand = Card.Utility.GetHandName(card);
            string strLocation = Manage.Utility.GetPositionName(card.cardTID);
            UIUtil.SetActive(go_PitcherGroup, isPitcher);
            UIUtil.SetActive(go_BatterGroup, !isPitcher);
            UIUtil.SetText(text_PlayerInfo, string.Format("{0} - {1} - {2}", strPostion, strLocation, strHand));
        }
    }
}
